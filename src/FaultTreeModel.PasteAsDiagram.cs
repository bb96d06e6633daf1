/*
 * Builds reliability block diagram blocks or fault tree gates from the FM blocks and FM modes of a
 * model, and only when that model is the first target on the clipboard and is this same model.
 * Each public builder checks SyncLocked and, if it is set, hands the whole paste to its legacy
 * twin. The legacy versions walk FM modes by Level and References instead of FM blocks by Width
 * and parent Index. All four follow one order: reset structure flags, record the first new index,
 * assign depths, and create objects level by level through name generators so parents exist before
 * children. They then attach failure models to leaf objects, link, validate and lay out, using the
 * static clipboard and renderer state.
 */
using System;

	internal partial class FaultTreeModel 
	{
        /// <summary>
        /// Pastes the copied objects of this file as RBD blocks
        /// </summary>
        /// <param name="target">The selected object receiving the pasted blocks</param> 
        /// <returns>The paste state</returns>
        public StateFlags BuildRbdBlocks(ObjectSlot target) 
        {
            // When SyncLocked is set, the whole paste goes to the legacy builder, which maps FM
            // modes instead of FM blocks. Nothing below runs in that case, and its result is
            // returned as is.
            if (SyncLocked) return BuildRbdBlocksLegacy(target);

            // A default StateFlags is returned unchanged on every early exit. IsLocked is set only
            // once a paste has run to the end, so the flags tell a finished paste from a skipped
            // one.
            StateFlags result = new StateFlags(); 

            // Both clipboard checks must pass. An empty clipboard, or one without a first target,
            // makes the paste a no-op before any object is touched.
            if (StartupManager.clipboard.GetFirstTarget() == null) return result;
            if (StartupManager.clipboard.GetCount() == 0) return result;  

            // In case of copy/ paste within the same file (same pointer as file has object catch structure)
            FaultTreeModel source = StartupManager.clipboard.GetFirstTarget(); 
            // The paste only goes ahead into the model the objects were copied from. A clipboard
            // whose first target is another model returns the unset result.
            if (source != this) return result;

            // Structure flags on the source are cleared before anything is read from it.
            FmeaFileTransfer.ResetStructureFlags(source);

            // Blocks are appended, so every index from firstBlock up to RbdBlockCount belongs to a
            // block created by this paste. The failure model, layout and move passes below all
            // rely on this range.
            int firstBlock = RbdBlockCount();

            // Failure models are appended too. Only those from firstFailureModel upward have their
            // link index refreshed at the end.
            int firstFailureModel = FailureModelCount();

            // Depth information is brought up to date before any block is read or created. It is
            // run again after creation, before the new blocks are examined.
            TreeViewBuilder.AssignDepths(this);

            // Each generator starts from the objects already in this model. Every new name is
            // registered right after its object is created, so a later object in the same paste
            // with the same name is also renamed, using the Renamed suffix.
            NameGenerator blockNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDBLOCK);
            NameGenerator connectionNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDCONNECTION);
            NameGenerator failureModelNames = new NameGenerator(this, FaultTreeModel.ObjectType.FAILUREMODEL);

            int maxLevel = -1;    
            // blockMap translates an FM block index into the RBD block made from it, with -1
            // meaning no block was made; its length equals FmBlockCount. maxLevel is the largest
            // Width and bounds the level loop below. For example, Widths 0, 1, 1 and 2 give
            // maxLevel 2 and three passes, numbered 0 to 2.
            int[] blockMap = new int[source.FmBlockCount()];
            for (int layerIndex = 0; layerIndex < source.FmBlockCount(); layerIndex++)
            {
                ModelData layer = source.GetFmBlock(layerIndex);
                if (layer.Width > maxLevel) maxLevel = layer.Width;
                blockMap[layerIndex] = -1; 
            }

            // When the target is an RBD block, its group bounds become the anchor for the final
            // move. Bounds at exactly 0,0 are replaced by the renderer origin and usedOrigin is
            // set, which changes the X offset later and triggers a re-centre. Any other target
            // kind leaves a default BoundsD.
            BoundsD targetBounds = new BoundsD();
            bool usedOrigin = false;
            if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
            { 
                targetBounds = DiagramRenderer.GetGroupBounds(this, target.Index, false, false);
                if (targetBounds.Left == 0 && targetBounds.Top == 0)
                { 
                    targetBounds.Left = DiagramRenderer.originX;
                    targetBounds.Top = DiagramRenderer.originY;
                    usedOrigin = true;
                }
            } 
                
            int rootIndex = -1;
             
            // A selected block becomes the parent of the top-level pasted blocks; otherwise a new
            // root block named after the source root is created and recorded as RootBlockIndex.
            // Either way, the root's Margin (children placed so far) and Padding (last child
            // placed, -1 for none) are reset, because the layout pass counts and chains from these
            // two fields.
            if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK && target.Index != -1)
            {
                rootIndex = target.Index;
                ComponentRecord rootBlock = this.GetRbdBlock(rootIndex);
                rootBlock.Margin = 0;
                rootBlock.Padding = -1; 
            }    
            else
            { 

                string rootName = source.RootBlockName;
                // A clash with an existing block name is resolved here through FormatObjectName,
                // not through the generator. The result is registered afterwards so that no later
                // pasted block can take the same name.
                if (this.FindRbdBlock(rootName) != -1) rootName = this.FormatObjectName(FaultTreeModel.ObjectType.RBDBLOCK, rootName);
                rootIndex = this.AddRbdBlock(rootName);
                this.RootBlockIndex = rootIndex;

                ComponentRecord rootBlock = this.GetRbdBlock(rootIndex);
                rootBlock.Title = source.RootDescription;
                blockNames.Register(rootName, rootIndex);
                rootBlock.Margin = 0;
                rootBlock.Padding = -1; 
            } 

            // Levels are visited in increasing order, and FM blocks in index order within each
            // level. A parent FM block with a smaller Width is therefore already in blockMap when
            // its children are processed.
            for (int level = 0; level <= maxLevel; level++)
            {
                for (int layerIndex = 0; layerIndex < source.FmBlockCount(); layerIndex++)
                {
                    ModelData layer = source.GetFmBlock(layerIndex);  
                    if (layer.Kind == FaultTreeModel.ItemKind.Element && layer.Width == level)
                    {
                        // An FM block is skipped only when it is enabled and neither IncludeHidden
                        // nor IncludeModules is set. A skipped block leaves its blockMap entry at
                        // -1.
                        if (IncludeHidden || IncludeModules || !layer.IsEnabled)
                        { 
                            string blockName = layer.Name;
                            if (blockNames.GetNameIndex(blockName) != -1) blockName = blockNames.GenerateUniqueName(blockName, "Renamed");

                            int blockIndex = this.AddRbdBlock(blockName);
                            ComponentRecord block = this.GetRbdBlock(blockIndex);
                            // Source temporarily records the origin of the block. For a same-model
                            // paste it is the letter B plus the FM block index, e.g. B3 for FM
                            // block 3. The failure model pass reads the tag back, and the layout
                            // pass clears it.
                            if (source != this) block.Source = "B" + layer.Name;
                            else block.Source = "B" + ValueConverter.FormatInteger(layerIndex);
                             
                            blockNames.Register(blockName, blockIndex);

                            blockMap[layerIndex] = blockIndex;

                            // A top-level FM block (Index -1) hangs under the root. Otherwise the
                            // parent's mapped block is used. If the parent was skipped, the map
                            // holds -1 and the block gets Depth -1, so the layout pass neither
                            // places nor connects it.
                            if (layer.Index != -1) block.Depth = blockMap[layer.Index]; 
                            else block.Depth = rootIndex;

                            block.Comment = layer.Comment;

                            block.Title = layer.Title;

                            block.Note = layer.Author;

                            block.Family = layer.Category;
                            block.Code = layer.Reference;
                            // Step and Divisor both take the FM block's Scale. A Scale above 1
                            // makes the block a voting block, e.g. Scale 2 gives a voting block
                            // with Step 2.
                            block.Step = layer.Scale;
                            block.Divisor = layer.Scale;  
                            if (block.Step > 1) block.EventType = AnalysisState.EventKind.Voting;
                            block.Tag = layer.Source;
 
                            // Margin and Padding start at 0 and -1 on every new block, because any
                            // of them may itself be a parent in the layout pass.
                            block.Margin = 0;
                            block.Padding = -1; 
                            block.Opacity = layer.Baseline;
                        } 
                    }
                }
            }

            // With IncludeModules set, each element FM mode whose FM block is enabled also becomes
            // a block, placed under that FM block's block. These blocks are not entered in
            // blockMap, so nothing is placed under them.
            if (IncludeModules)
            {
                for (int wireIndex = 0; wireIndex < source.FmModeCount(); wireIndex++)
                {
                    FmMode mode = source.GetFmMode(wireIndex);

                    if (mode.ItemIndex != -1)
                    { 
                        ModelData layer = source.GetFmBlock(mode.ItemIndex);
                        if (layer.IsEnabled && mode.Kind == FaultTreeModel.ItemKind.Element)
                        {
                            string blockName = mode.Name;
                            if (blockNames.GetNameIndex(blockName) != -1) blockName = blockNames.GenerateUniqueName(blockName, "Renamed");

                            int blockIndex = this.AddRbdBlock(blockName);
                            ComponentRecord block = this.GetRbdBlock(blockIndex);
                            // For a same-model paste the tag is M plus the mode index, e.g. M5.
                            // The failure model pass uses the letter to link such blocks to an FM
                            // mode rather than an FM block.
                            if (source != this) block.Source = "M" + mode.Name;
                            else block.Source = "M" + ValueConverter.FormatInteger(wireIndex);
                             
                            blockNames.Register(blockName, blockIndex);    
                             
                            // blockMap holds -1 if the owning FM block was not pasted. The mode
                            // block then gets Depth -1 and stays outside the layout.
                            block.Depth = blockMap[mode.ItemIndex]; 
                            block.Title = mode.Label;
                            
                            block.Margin = 0;
                            block.Padding = -1; 
                            block.Opacity = mode.Factor;
                        }
                    }
                }
            }

            // Depths are recomputed once every new block exists and before any of them is examined
            // again.
            TreeViewBuilder.AssignDepths(this);
            for (int blockIndex = firstBlock; blockIndex < this.RbdBlockCount(); blockIndex++)
            {
                ComponentRecord block = this.GetRbdBlock(blockIndex);
                // Each new block whose IsVisible is false gets its own failure model, named after
                // the block and renamed on clash. The block is linked to it through LinkType and
                // Index. The model's Comment copies the block Title, and its kind follows
                // ModelType.
                if (!block.IsVisible)
                {
                    string modelName = block.Name;
                    if (failureModelNames.GetNameIndex(modelName) != -1) modelName = failureModelNames.GenerateUniqueName(modelName, "Renamed");
                    int modelIndex = this.AddFailureModel(modelName); 
                    failureModelNames.Register(modelName, modelIndex);
 
                    RuleGroup failureModel = this.GetFailureModel(modelIndex);
                    block.LinkType = AnalysisState.LinkKind.FailureModel;
                    block.Index = modelIndex;
                    failureModel.IsUnconditional = false;
                    failureModel.Comment = block.Title;
                    failureModel.Settings.Kind = ModelType;
                    // A new root block has an empty Source and gets no same-project link.
                    if (source == this && block.Source.Length > 0)
                    {
                        // The first letter of the tag picks the link target, and the rest is
                        // parsed as its index. For example, B3 links to FM block 3 and M5 links to
                        // FM mode 5.
                        failureModel.Bounds.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
                        failureModel.Bounds.IsEnabled = true;
                        if (block.Source.Substring(0, 1) == "B") failureModel.Bounds.Target = FaultTreeModel.ObjectType.FMBLOCK;
                        else failureModel.Bounds.Target = FaultTreeModel.ObjectType.FMMODE;
                        failureModel.Bounds.Index = ValueConverter.ParseInt(block.Source.Substring(1));
                    }

                } 
            }
             
            // This layout pass runs over the new blocks in creation order. Blocks hanging directly
            // under the target are flagged IsHidden; they are the same ones shifted by the final
            // move.
            for (int blockIndex = firstBlock; blockIndex < this.RbdBlockCount(); blockIndex++)
            {
                ComponentRecord block = this.GetRbdBlock(blockIndex); 

                if (block.Depth == target.Index) block.IsHidden = true;

                // Calculate relative position
                block.Source = "";
                // Clearing Source before this point means the origin tag does not outlive the
                // paste. Blocks with Depth -1 have no parent and are left unplaced. Every other
                // block takes its grid cell from the number of children its parent has placed so
                // far, held in Margin.
                if (block.Depth != -1)
                {
                    ComponentRecord parent = this.GetRbdBlock(block.Depth);
                    // The grid has six cells per row. For example, a parent with Margin 7 gives
                    // row 1 and column 1. With an origin of 20,20 the child lands at X = 40 +
                    // 1*120 = 160 and Y = 40 + 1*100 = 140, before snapping.
                    int row = parent.Margin / 6; // 6 objects/line, 100 pixel block box, 60 pixel width line
                    int column = parent.Margin - row * 6;
                    block.StartRange.X = 2 * DiagramRenderer.originX + column * (100 + DiagramRenderer.originX);
                    block.StartRange.Y = 2 * DiagramRenderer.originY + row * (60 + 2 * DiagramRenderer.originY);
                    block.StartRange = DiagramRenderer.SnapPoint(block.StartRange);
                     
                    // The first child of a parent gets no connection, because Padding is still -1.
                    // Each later child is connected from the previously placed sibling, held in
                    // Padding, to itself. The connection's GroupId is the parent index, so the
                    // siblings form one chain.
                    if (parent.Padding != -1)
                    {
                        string connectionName = block.Name;
                        if (connectionNames.GetNameIndex(connectionName) != -1) connectionName = connectionNames.GenerateUniqueName(connectionName, "Renamed");
                        int connectionIndex = this.AddRbdConnection(connectionName);
                        connectionNames.Register(connectionName, connectionIndex);
                        SectionLayout connection = this.GetRbdConnection(connectionIndex);
                        connection.PrimaryReference.Target = this;
                        connection.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
                        connection.PrimaryReference.Index = parent.Padding;

                        connection.SecondaryReference.Target = this;
                        connection.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
                        connection.SecondaryReference.Index = blockIndex;

                        connection.GroupId = block.Depth;
                    }

                    // Both updates come after the connection, so the next sibling sees this block
                    // as its predecessor and moves on one grid cell.
                    parent.Margin = parent.Margin + 1;
                    parent.Padding = blockIndex;
                }
            }
             
            // The bounds of the group under the target now include the pasted blocks. They are
            // compared with the anchor saved before anything was created.
            BoundsD pastedBounds = DiagramRenderer.GetGroupBounds(this, target.Index, true, false);

            // Move pasted objects due to top left corner difference
            if (pastedBounds.Right > 0 && pastedBounds.Bottom > 0)
            {
                // The move runs only when the pasted group has a positive Right and Bottom. For
                // example, without usedOrigin, an anchor Left of 200 and a pasted Left of 40 give
                // an offsetX of 160. offsetY puts the group below the anchor: Top 100, Bottom 50,
                // pasted Top 40 and originY 20 give 130.
                double offsetX = targetBounds.Left - pastedBounds.Left;
                // With the origin substitution, the X offset also adds the anchor's Right.
                if (usedOrigin) offsetX = (targetBounds.Left + targetBounds.Right) - pastedBounds.Left;

                double offsetY = (targetBounds.Top + targetBounds.Bottom) - pastedBounds.Top + DiagramRenderer.originY;

                for (int blockIndex = firstBlock; blockIndex < this.RbdBlockCount(); blockIndex++)
                { 
                    ComponentRecord block = this.GetRbdBlock(blockIndex);

                    // Only blocks whose Depth equals the target index are shifted and snapped.
                    // Deeper blocks keep the grid coordinates from the layout pass.
                    if (block.Depth == target.Index)
                    {
                        block.StartRange.X = block.StartRange.X + offsetX;
                        block.StartRange.Y = block.StartRange.Y + offsetY;
                        block.StartRange = DiagramRenderer.SnapPoint(block.StartRange);
                    }
                }

                // Repeat blocks whose SortOrder equals the target index receive the same shift and
                // snapping, counting from firstBlock.
                for (int repeatIndex = firstBlock; repeatIndex < this.RbdRepeatBlockCount(); repeatIndex++)
                {
                    SeriesItem repeatBlock = this.GetRbdRepeatBlock(repeatIndex);

                    if (repeatBlock.SortOrder == target.Index)
                    {
                        repeatBlock.Options.X = repeatBlock.Options.X + offsetX;
                        repeatBlock.Options.Y = repeatBlock.Options.Y + offsetY;
                        repeatBlock.Options = DiagramRenderer.SnapPoint(repeatBlock.Options);
                    }
                }

                // When the anchor was the origin substitute, the view is re-centred after the
                // move.
                if (usedOrigin) DiagramRenderer.CenterSelection(false);
            }
 
            // RepairOrphanedFailureModes runs after every new block and failure model exists.
            RepairOrphanedFailureModes();

            if (source == this)
            {
                // Same-project links are updated first. Unless DeferValidation is set, each
                // failure model created by this paste then refreshes its link index, starting at
                // firstFailureModel.
                ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
                if (!DeferValidation)
                {
                    for (int modelIndex = firstFailureModel; modelIndex < this.FailureModelCount(); modelIndex++)
                    {
                        RuleGroup failureModel = this.GetFailureModel(modelIndex);
                        failureModel.Bounds.RefreshIndex();
                    }
                }
            }

            // IsLocked on the returned flags marks a completed paste.
            result.IsLocked = true;
            return result; 
        }

        /// <summary>
        /// Pastes the copied failure modes of this file as RBD blocks due to hierarchical updating
        /// </summary>
        /// <param name="target">The selected object receiving the pasted blocks</param> 
        /// <returns>The paste state</returns>
        public StateFlags BuildRbdBlocksLegacy(ObjectSlot target)
        {
            // The result handling and the clipboard and same-model exits match BuildRbdBlocks.
            // This variant is reached directly or through SyncLocked.
            StateFlags result = new StateFlags();

            if (StartupManager.clipboard.GetFirstTarget() == null) return result;
            if (StartupManager.clipboard.GetCount() == 0) return result; 

            // Is it a paste operation from corresponding decomposited file
            FaultTreeModel source = StartupManager.clipboard.GetFirstTarget();
            if (source != this) return result;

            FmeaFileTransfer.ResetStructureFlags(source);

            // When the source's SearchExact is false, RecalculateAll runs before any count or
            // index is read from the source.
            if (!source.SearchExact) FmeaFileTransfer.RecalculateAll();

            int firstBlock = RbdBlockCount();

            int firstFailureModel = FailureModelCount();
             
            TreeViewBuilder.AssignDepths(this); // Update rbd signal dependencies 

            NameGenerator blockNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDBLOCK);
            NameGenerator connectionNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDCONNECTION);
            NameGenerator failureModelNames = new NameGenerator(this, FaultTreeModel.ObjectType.FAILUREMODEL);

            int maxLevel = -1;
            // Here the map is indexed by FM mode and sized by FmModeCount. Levels come from each
            // mode's Level rather than an FM block's Width.
            int[] blockMap = new int[source.FmModeCount()];
            for (int wireIndex = 0; wireIndex < source.FmModeCount(); wireIndex++)
            {
                FmMode mode = source.GetFmMode(wireIndex);
                if (mode.Level > maxLevel) maxLevel = mode.Level;
                blockMap[wireIndex] = -1;
            }

            BoundsD targetBounds = new BoundsD();
            bool usedOrigin = false;
            if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
            {
                targetBounds = DiagramRenderer.GetGroupBounds(this, target.Index, false, false);
                if (targetBounds.Left == 0 && targetBounds.Top == 0)
                {
                    targetBounds.Left = DiagramRenderer.originX;
                    targetBounds.Top = DiagramRenderer.originY;
                    usedOrigin = true;
                }
            } 

            int rootIndex = -1;
             
            // Root handling matches BuildRbdBlocks: a selected block becomes the parent; otherwise
            // a new root block is created, registered and recorded as RootBlockIndex.
            if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK && target.Index != -1)
            {
                rootIndex = target.Index;
                ComponentRecord rootBlock = this.GetRbdBlock(rootIndex);
                rootBlock.Margin = 0;
                rootBlock.Padding = -1; 
            }
            else
            {

                string rootName = source.RootBlockName;
                if (this.FindRbdBlock(rootName) != -1) rootName = this.FormatObjectName(FaultTreeModel.ObjectType.RBDBLOCK, rootName);
                rootIndex = this.AddRbdBlock(rootName);
                this.RootBlockIndex = rootIndex;

                ComponentRecord rootBlock = this.GetRbdBlock(rootIndex);
                rootBlock.Title = source.RootDescription;
                blockNames.Register(rootName, rootIndex);
                rootBlock.Margin = 0;
                rootBlock.Padding = -1; 
            }

            for (int level = 0; level <= maxLevel; level++)
            {
                for (int wireIndex = 0; wireIndex < source.FmModeCount(); wireIndex++)
                {
                    FmMode mode = source.GetFmMode(wireIndex);
                    
                    // A mode counts as an element if its FM block is an element. A mode with no FM
                    // block counts only when the clipboard holds exactly one FM block slot with
                    // Index -1. updatedInSubfile mirrors the FM block's IsEnabled and stays false
                    // for modes without a block.
                    ModelData layer = null;
                    bool updatedInSubfile = false;
                    bool isElement = false;
                    if (mode.ItemIndex != -1)
                    { 
                        layer = source.GetFmBlock(mode.ItemIndex);
                        
                        updatedInSubfile = layer.IsEnabled; // Updated in subfile
                        if (layer.Kind == FaultTreeModel.ItemKind.Element) isElement = true;
                    }
                    else if (StartupManager.clipboard.GetCount() == 1 && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.FMBLOCK && StartupManager.clipboard.GetAt(0).Index == -1)
                    {
                        isElement = true;
                    } 

                    if (isElement && mode.Level == level)
                    {
                        // A mode is skipped when its FM block is enabled, unless IncludeHidden is
                        // set. IncludeModules plays no part in this variant.
                        if (IncludeHidden || !updatedInSubfile)
                        {
                            string blockName = mode.Name;
                            if (blockNames.GetNameIndex(blockName) != -1) blockName = blockNames.GenerateUniqueName(blockName, "Renamed");

                            int blockIndex = this.AddRbdBlock(blockName);
                            ComponentRecord block = this.GetRbdBlock(blockIndex);
                            // Source holds only the mode index, e.g. 5, with no letter, because
                            // every block made here comes from an FM mode.
                            block.Source = ValueConverter.FormatInteger(wireIndex);
                            
                            blockNames.Register(blockName, blockIndex);

                            blockMap[wireIndex] = blockIndex;

                            // A mode with neither an FM block nor references is top level and
                            // hangs under the root. Otherwise each reference is tried in order and
                            // overwrites Depth, so the last reference decides: its mapped block if
                            // one exists, else the root. A mode with an FM block but no references
                            // keeps the Depth given by AddRbdBlock.
                            if (mode.ItemIndex == -1 && mode.References.Count == 0)
                            {
                                block.Depth = rootIndex; // Top RBD
                            }     
                            else
                            { 
                                for (int referenceIndex = 0; referenceIndex < mode.References.Count; referenceIndex++)
                                {
                                    if (blockMap[mode.References[referenceIndex].Index] != -1) block.Depth = blockMap[mode.References[referenceIndex].Index];
                                    else block.Depth = rootIndex;
                                }
                            }
                          
                            // FM block fields are copied only when the mode has a block. The Title
                            // always comes from the mode Label. The voting test runs after the
                            // copy, so it sees whatever Step the block holds.
                            if (layer != null)
                            {
                                block.Comment = layer.Comment;
                                block.Note = layer.Author;
                                block.Family = layer.Category;
                                block.Code = layer.Reference;
                                block.Step = layer.Scale;
                                block.Divisor = layer.Scale;  
                                block.Tag = layer.Source;
                            }
                            block.Title = mode.Label;

                            if (block.Step > 1) block.EventType = AnalysisState.EventKind.Voting;
 
                            block.Margin = 0;
                            block.Padding = -1; 
                            block.Opacity = mode.Factor;
                        }
                    }
                }
            }

            TreeViewBuilder.AssignDepths(this); // Update rbd signal dependencies

            for (int blockIndex = firstBlock; blockIndex < this.RbdBlockCount(); blockIndex++)
            {
                ComponentRecord block = this.GetRbdBlock(blockIndex);

                if (!block.IsVisible)
                {
                    string modelName = block.Name;
                    if (failureModelNames.GetNameIndex(modelName) != -1) modelName = failureModelNames.GenerateUniqueName(modelName, "Renamed");
                    int modelIndex = this.AddFailureModel(modelName);
                    failureModelNames.Register(modelName, modelIndex);

                    RuleGroup failureModel = this.GetFailureModel(modelIndex);
                    block.LinkType = AnalysisState.LinkKind.FailureModel;
                    block.Index = modelIndex;
                    failureModel.IsUnconditional = false;
                    failureModel.Comment = block.Title;
                    failureModel.Settings.Kind = ModelType;
                    if (source == this && block.Source.Length > 0) // Same file connection due to available data so not the reversed from root decomposition
                    {   
                        failureModel.Bounds.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
                        failureModel.Bounds.IsEnabled = true; 
                        // The target is always an FM mode here, and the whole Source string is
                        // parsed as its index.
                        failureModel.Bounds.Target = FaultTreeModel.ObjectType.FMMODE;
                        failureModel.Bounds.Index = ValueConverter.ParseInt(block.Source);
                    }
                } 
            }

            // Calculate relative position
            for (int blockIndex = firstBlock; blockIndex < this.RbdBlockCount(); blockIndex++)
            {
                ComponentRecord block = this.GetRbdBlock(blockIndex);  

                // Blocks directly under the target are flagged IsHidden, and the Source tag is
                // cleared before placement.
                if (block.Depth == target.Index) block.IsHidden = true;
                block.Source = "";
                if (block.Depth != -1)
                {
                    ComponentRecord parent = this.GetRbdBlock(block.Depth);
                    // The grid is the same as in BuildRbdBlocks: Margin 0 to 5 fills row 0, and
                    // Margin 6 starts row 1 at column 0.
                    int row = parent.Margin / 6; // 6 objects/line, 100 pixel block box, 60 pixel width line

                    int column = parent.Margin - row * 6;
                    block.StartRange.X = 2 * DiagramRenderer.originX + column * (100 + DiagramRenderer.originX);
                    block.StartRange.Y = 2 * DiagramRenderer.originY + row * (60 + 2 * DiagramRenderer.originY);
                    block.StartRange = DiagramRenderer.SnapPoint(block.StartRange);

                    // Siblings are chained as before. The first child stays unconnected, and each
                    // later one is connected from the sibling placed just before it.
                    if (parent.Padding != -1)
                    {
                        string connectionName = block.Name;
                        if (connectionNames.GetNameIndex(connectionName) != -1) connectionName = connectionNames.GenerateUniqueName(connectionName, "Renamed");
                        int connectionIndex = this.AddRbdConnection(connectionName);
                        connectionNames.Register(connectionName, connectionIndex);
                        SectionLayout connection = this.GetRbdConnection(connectionIndex);
                        connection.PrimaryReference.Target = this;
                        connection.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
                        connection.PrimaryReference.Index = parent.Padding;

                        connection.SecondaryReference.Target = this;
                        connection.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
                        connection.SecondaryReference.Index = blockIndex;

                        connection.GroupId = block.Depth;
                    }

                    parent.Margin = parent.Margin + 1;
                    parent.Padding = blockIndex;
                } 
            }

            // The anchor comparison, the offsets and the shift of direct children and repeat
            // blocks work exactly as in BuildRbdBlocks.
            BoundsD pastedBounds = DiagramRenderer.GetGroupBounds(this, target.Index, true, false);

            // Move pasted objects due to top left corner difference
            if (pastedBounds.Right > 0 && pastedBounds.Bottom > 0)
            {
                double offsetX = targetBounds.Left - pastedBounds.Left;
                if (usedOrigin) offsetX = (targetBounds.Left + targetBounds.Right) - pastedBounds.Left;

                double offsetY = (targetBounds.Top + targetBounds.Bottom) - pastedBounds.Top + DiagramRenderer.originY;

                for (int blockIndex = firstBlock; blockIndex < this.RbdBlockCount(); blockIndex++)
                {
                    ComponentRecord block = this.GetRbdBlock(blockIndex);

                    if (block.Depth == target.Index)
                    {
                        block.StartRange.X = block.StartRange.X + offsetX;
                        block.StartRange.Y = block.StartRange.Y + offsetY;
                        block.StartRange = DiagramRenderer.SnapPoint(block.StartRange);
                    }
                }

                for (int repeatIndex = firstBlock; repeatIndex < this.RbdRepeatBlockCount(); repeatIndex++)
                {
                    SeriesItem repeatBlock = this.GetRbdRepeatBlock(repeatIndex);

                    if (repeatBlock.SortOrder == target.Index)
                    {
                        repeatBlock.Options.X = repeatBlock.Options.X + offsetX;
                        repeatBlock.Options.Y = repeatBlock.Options.Y + offsetY;
                        repeatBlock.Options = DiagramRenderer.SnapPoint(repeatBlock.Options);
                    }
                }

                if (usedOrigin) DiagramRenderer.CenterSelection(false);
            }

            // The orphan repair, the same-project link update and the refresh of new failure
            // models follow the same order as in BuildRbdBlocks.
            RepairOrphanedFailureModes();

            if (source == this)
            {
                ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
                if (!DeferValidation)
                {
                    for (int modelIndex = firstFailureModel; modelIndex < this.FailureModelCount(); modelIndex++)
                    {
                        RuleGroup failureModel = this.GetFailureModel(modelIndex);
                        failureModel.Bounds.RefreshIndex();
                    }
                }
            }

            result.IsLocked = true;
            return result; 
        }

        /// <summary>
        /// Pastes the copied objects of this file as fault tree gates
        /// </summary>
        /// <param name="target">The gate receiving the pasted objects</param> 
        /// <returns>The paste state</returns>

        public StateFlags BuildFaultTreeGates(ObjectSlot target) 
        {
            // When SyncLocked is set, the paste goes to the legacy gate builder, which maps FM
            // modes instead of FM blocks.
            if (SyncLocked) return BuildFaultTreeGatesLegacy(target);

            // The default flags returned by the exits below leave IsLocked unset.
            StateFlags result = new StateFlags(); 

            if (StartupManager.clipboard.GetFirstTarget() == null) return result;
            if (StartupManager.clipboard.GetCount() == 0) return result;  

            // In case of copy/ paste within the same file (same pointer as file has object catch structure)
            FaultTreeModel source = StartupManager.clipboard.GetFirstTarget();
            // As with blocks, gates are only built when the clipboard's first target is this
            // model.
            if (source != this) return result;

            FmeaFileTransfer.ResetStructureFlags(source);

            // Gates are appended, so indices from firstGate upward are new. The PrimaryEventCount result
            // is not used.
            int firstGate = GateCount();
            this.PrimaryEventCount();

            int firstFailureModel = FailureModelCount();

            TreeViewBuilder.AssignDepths(this);

            // Gate, primary event and failure model names each have their own generator, seeded
            // from the existing objects, so a clash is only checked within one object kind.
            NameGenerator gateNames = new NameGenerator(this, FaultTreeModel.ObjectType.GATE);
            NameGenerator eventNames = new NameGenerator(this, FaultTreeModel.ObjectType.PRIMARYEVENT);
            NameGenerator failureModelNames = new NameGenerator(this, FaultTreeModel.ObjectType.FAILUREMODEL);

            int maxLevel = -1;    
            // gateMap maps an FM block index to the gate made from it, with -1 when none was made.
            // maxLevel is the largest Width and bounds the level passes.
            int[] gateMap = new int[source.FmBlockCount()];
            for (int layerIndex = 0; layerIndex < source.FmBlockCount(); layerIndex++)
            {
                ModelData layer = source.GetFmBlock(layerIndex);
                if (layer.Width > maxLevel) maxLevel = layer.Width;
                gateMap[layerIndex] = -1; 
            } 

            int rootIndex = -1;
             
            // A selected gate receives the pasted gates directly as inputs. Otherwise a new
            // repairable root gate named after the source root is created, recorded as
            // RootGateIndex and registered.
            if (target.Kind == FaultTreeModel.ObjectType.GATE && target.Index != -1)
            {
                rootIndex = target.Index;
            }    
            else
            { 

                string rootName = source.RootBlockName;
                if (this.FindGateIndex(rootName) != -1) rootName = this.FormatObjectName(FaultTreeModel.ObjectType.GATE, rootName);
                rootIndex = this.AddGate(rootName);
                this.RootGateIndex = rootIndex;

                LogicGate rootGate = this.GetGate(rootIndex);
                rootGate.Description = source.RootDescription;
                rootGate.IsRepairable = true;
                gateNames.Register(rootName, rootIndex); 
            } 

            // Gates are made level by level, so a parent FM block's gate usually exists before its
            // children are entered into it.
            for (int level = 0; level <= maxLevel; level++)
            {
                for (int layerIndex = 0; layerIndex < source.FmBlockCount(); layerIndex++)
                {
                    ModelData layer = source.GetFmBlock(layerIndex);  
                    if (layer.Kind == FaultTreeModel.ItemKind.Element && layer.Width == level)
                    {
                        // As in BuildRbdBlocks, an FM block is skipped only when it is enabled and
                        // neither IncludeHidden nor IncludeModules is set.
                        if (IncludeHidden || IncludeModules || !layer.IsEnabled)
                        { 
                            string gateName = layer.Name;
                            if (gateNames.GetNameIndex(gateName) != -1) gateName = gateNames.GenerateUniqueName(gateName, "Renamed");

                            int gateIndex = this.AddGate(gateName);
                            LogicGate gate = this.GetGate(gateIndex);

                            gateNames.Register(gateName, gateIndex);

                            gateMap[layerIndex] = gateIndex;

                            // A child is added as an input of its parent's gate when that gate
                            // exists. With no parent, or a parent that was not pasted, it goes
                            // under the root gate instead, so every new gate is entered under some
                            // gate.
                            if (layer.Index != -1 && gateMap[layer.Index] != -1) // Possibly not connected tree
                            {
                                LogicGate parentGate = this.GetGate(gateMap[layer.Index]);
                                parentGate.AddEntry(LogicGate.EntryKind.Gate, gateIndex);
                            }
                            else // Always at least one object available in file
                            {
                                LogicGate parentGate = this.GetGate(rootIndex);
                                parentGate.AddEntry(LogicGate.EntryKind.Gate, gateIndex);
                            }

                            gate.Description = layer.Title;
                            // Priority takes the FM block's Scale, and a Scale above 1 makes the
                            // gate voting. Value takes the Baseline.
                            gate.Priority = layer.Scale;
                            if (gate.Priority > 1) gate.EventKind = AnalysisState.EventKind.Voting;
                            
                            gate.Value = layer.Baseline;
                            // Span keeps the FM block index and Source the letter B. Together they
                            // later tell a failure model which FM block to link to.
                            gate.Span = layerIndex;
                            gate.Source = "B";
                        } 
                    }
                }
            }

            // Module gates come from element FM modes of enabled FM blocks. Each goes under its FM
            // block's gate, or under the root if that block was not pasted. They are not added to
            // gateMap.
            if (IncludeModules)
            {
                for (int wireIndex = 0; wireIndex < source.FmModeCount(); wireIndex++)
                {
                    FmMode mode = source.GetFmMode(wireIndex);

                    if (mode.ItemIndex != -1)
                    { 
                        ModelData layer = source.GetFmBlock(mode.ItemIndex);
                        if (layer.IsEnabled && mode.Kind == FaultTreeModel.ItemKind.Element)
                        {
                            string gateName = mode.Name;
                            if (gateNames.GetNameIndex(gateName) != -1) gateName = gateNames.GenerateUniqueName(gateName, "Renamed");

                            int gateIndex = this.AddGate(gateName);
                            LogicGate gate = this.GetGate(gateIndex); 
                             
                            gateNames.Register(gateName, gateIndex);    
                             
                            if (mode.ItemIndex != -1 && gateMap[mode.ItemIndex] != -1) // Possibly not connected tree
                            {
                                LogicGate parentGate = this.GetGate(gateMap[mode.ItemIndex]);
                                parentGate.AddEntry(LogicGate.EntryKind.Gate, gateIndex);
                            }
                            else // Always at least one object available in file
                            {
                                LogicGate parentGate = this.GetGate(rootIndex);
                                parentGate.AddEntry(LogicGate.EntryKind.Gate, gateIndex);
                            }

                            gate.Description = mode.Label;
                            // Priority and the voting rule still use the owning FM block's Scale,
                            // while Value comes from the mode Factor.
                            gate.Priority = layer.Scale;
                            if (gate.Priority > 1) gate.EventKind = AnalysisState.EventKind.Voting;
                            
                            gate.Value = mode.Factor;
                            // Span holds the mode index and Source the letter M, which later
                            // selects an FM mode link.
                            gate.Span = wireIndex;
                            gate.Source = "M";
                        }
                    }
                }
            }
             
            // Every gate's Offset is reset to 0 and then used as a marker. Only a new gate (index
            // at or above firstGate) that is not the root and has no inputs gets Offset 1 and is
            // listed in looseGates; existing gates are never marked.
            SlotList looseGates = new SlotList();

            // Build potential loops
            for (int gateIndex = 0; gateIndex < this.GateCount(); gateIndex++)
            {
                LogicGate gate = this.GetGate(gateIndex);
                gate.Offset = 0;

                if (gateIndex >= firstGate && gateIndex != rootIndex && gate.GetEntryCount() == 0)
                {
                    gate.Offset = 1;
                    looseGates.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, this, gateIndex, -1, -1));
                } 
            }

            // Every input in the model that points to a marked gate is rewritten in place into a
            // primary event named after that gate, renamed on clash. The event gets a new failure
            // model that copies the gate's Description and is linked through LinkMode and
            // ParentIndex.
            for (int gateIndex = 0; gateIndex < this.GateCount(); gateIndex++)
            {
                LogicGate gate = this.GetGate(gateIndex);
                for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                {
                    GateNode entry = gate.GetEntry(entryIndex);
                    if (entry.Kind == LogicGate.EntryKind.Gate)
                    {
                        LogicGate childGate = this.GetGate(entry.Index);
                        if (childGate.Offset == 1)
                        {
                            string eventName = childGate.Name;
                            if (eventNames.GetNameIndex(eventName) != -1) eventName = eventNames.GenerateUniqueName(eventName, "Renamed");

                            int eventIndex = this.AddPrimaryEvent(eventName);
                            EventData primaryEvent = this.GetPrimaryEvent(eventIndex);
                         
                            eventNames.Register(eventName, eventIndex);

                            entry.Kind = LogicGate.EntryKind.PrimaryEvent;
                            entry.Index = eventIndex;

                            string modelName = eventName;
                            if (failureModelNames.GetNameIndex(modelName) != -1) modelName = failureModelNames.GenerateUniqueName(modelName, "Renamed");

                            int modelIndex = this.AddFailureModel(modelName); 
                            failureModelNames.Register(modelName, modelIndex);

                            RuleGroup failureModel = this.GetFailureModel(modelIndex);
                            primaryEvent.LinkMode = AnalysisState.LinkKind.FailureModel;
                            primaryEvent.ParentIndex = modelIndex;
                            primaryEvent.Description = childGate.Description;

                            failureModel.IsUnconditional = false;
                            failureModel.Comment = childGate.Description;
                            failureModel.Settings.Kind = ModelType;
                            // The link target follows the gate's Source. M links to FM mode Span;
                            // anything else, including an empty Source, links to FM block Span.
                            // For example, Source B with Span 3 links to FM block 3.
                            if (source == this)
                            {
                                failureModel.Bounds.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
                                failureModel.Bounds.IsEnabled = true;
                                if (childGate.Source.Length > 0 && childGate.Source.Substring(0, 1) == "M") failureModel.Bounds.Target = FaultTreeModel.ObjectType.FMMODE;
                                else failureModel.Bounds.Target = FaultTreeModel.ObjectType.FMBLOCK;
                                failureModel.Bounds.Index = childGate.Span;
                            }
                        }
                    }
                }
            }

            // Update loop
            if (looseGates.GetCount() > 0) this.CompactObjectLists(looseGates);
             
            // Once the marked gates have been passed to CompactObjectLists, orphan repair and link
            // refresh run in the same order as in the RBD builders.
            RepairOrphanedFailureModes();

            if (source == this)
            {
                ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
                if (!DeferValidation)
                {
                    for (int modelIndex = firstFailureModel; modelIndex < this.FailureModelCount(); modelIndex++)
                    {
                        RuleGroup failureModel = this.GetFailureModel(modelIndex);
                        failureModel.Bounds.RefreshIndex();
                    }
                }
            }

            // Normalisation, the offset cleanup, rank assignment and layout run last, once the final
            // gate structure is in place.
            DiagramRenderer.NormalizeAllGates(this);
            DiagramRenderer.CleanupGateInputs();
            AnalysisState.AssignGroupRanks(this);
            DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);

            result.IsLocked = true;
            return result; 
        }

        /// <summary>
        /// Pastes the copied failure modes of this file as fault tree gates due to hierarchical updating
        /// </summary>
        /// <param name="target">The gate receiving the pasted objects</param> 
        /// <returns>The paste state</returns>

        public StateFlags BuildFaultTreeGatesLegacy(ObjectSlot target)
        {
            // The exits and the result handling match BuildFaultTreeGates.
            StateFlags result = new StateFlags();

            if (StartupManager.clipboard.GetFirstTarget() == null) return result;
            if (StartupManager.clipboard.GetCount() == 0) return result;

            // Is it a paste operation from corresponding decomposited file
            FaultTreeModel source = StartupManager.clipboard.GetFirstTarget();
            if (source != this) return result;

            FmeaFileTransfer.ResetStructureFlags(source);

            // RecalculateAll runs first when SearchExact is false, as in the legacy RBD builder.
            if (!source.SearchExact) FmeaFileTransfer.RecalculateAll();
 
            int firstGate = GateCount();
            this.PrimaryEventCount();

            int firstFailureModel = FailureModelCount();

            TreeViewBuilder.AssignDepths(this);

            NameGenerator gateNames = new NameGenerator(this, FaultTreeModel.ObjectType.GATE);
            NameGenerator eventNames = new NameGenerator(this, FaultTreeModel.ObjectType.PRIMARYEVENT);
            NameGenerator failureModelNames = new NameGenerator(this, FaultTreeModel.ObjectType.FAILUREMODEL);

            int maxLevel = -1;
            // gateMap is indexed by FM mode, and the levels come from each mode's Level.
            int[] gateMap = new int[source.FmModeCount()];
            for (int wireIndex = 0; wireIndex < source.FmModeCount(); wireIndex++)
            {
                FmMode mode = source.GetFmMode(wireIndex);
                if (mode.Level > maxLevel) maxLevel = mode.Level;
                gateMap[wireIndex] = -1; 
            }

            int rootIndex = -1;
             
            if (target.Kind == FaultTreeModel.ObjectType.GATE && target.Index != -1)
            {
                rootIndex = target.Index;
            }
            else
            {

                string rootName = source.RootBlockName;
                if (this.FindGateIndex(rootName) != -1) rootName = this.FormatObjectName(FaultTreeModel.ObjectType.GATE, rootName);
               rootIndex = this.AddGate(rootName);
                this.RootGateIndex = rootIndex;

                LogicGate rootGate = this.GetGate(rootIndex);
                rootGate.Description = source.RootDescription;
                rootGate.IsRepairable = true;
                gateNames.Register(rootName, rootIndex); 
            }

            for (int level = 0; level <= maxLevel; level++)
            {
                for (int wireIndex = 0; wireIndex < source.FmModeCount(); wireIndex++)
                {
                    FmMode mode = source.GetFmMode(wireIndex);
   
                    ModelData layer = null;
                    bool updatedInSubfile = false;
                    bool isElement = false;
                    // The element test, the single-slot clipboard case and the skip rule match the
                    // legacy RBD builder.
                    if (mode.ItemIndex != -1)
                    { 
                        layer = source.GetFmBlock(mode.ItemIndex);
                        
                        updatedInSubfile = layer.IsEnabled; // Updated in subfile
                        if (layer.Kind == FaultTreeModel.ItemKind.Element) isElement = true;
                    }
                    else if (StartupManager.clipboard.GetCount() == 1 && StartupManager.clipboard.GetAt(0).Kind == FaultTreeModel.ObjectType.FMBLOCK && StartupManager.clipboard.GetAt(0).Index == -1)
                    {
                        isElement = true;
                    }

                    if (isElement && mode.Level == level)
                    {
                        if (IncludeHidden || !updatedInSubfile)
                        {
                            string gateName = mode.Name;
                            if (gateNames.GetNameIndex(gateName) != -1) gateName = gateNames.GenerateUniqueName(gateName, "Renamed");

                            int gateIndex = this.AddGate(gateName);
                            LogicGate gate = this.GetGate(gateIndex);
                             
                            gateNames.Register(gateName, gateIndex);

                            gateMap[wireIndex] = gateIndex;

                            // A mode with no FM block and no references goes under the root.
                            // Otherwise the gate becomes an input of every referenced mode's gate,
                            // or of the root for each reference not yet mapped. One gate can
                            // therefore appear under several parents, or more than once under the
                            // root.
                            if (mode.ItemIndex == -1 && mode.References.Count == 0) // Insert at top level
                            {
                                LogicGate parentGate = this.GetGate(rootIndex);
                                parentGate.AddEntry(LogicGate.EntryKind.Gate, gateIndex);
                            }
                            else
                            {
                                for (int referenceIndex = 0; referenceIndex < mode.References.Count; referenceIndex++)
                                {
                                    if (gateMap[mode.References[referenceIndex].Index] != -1)
                                    {
                                        LogicGate parentGate = this.GetGate(gateMap[mode.References[referenceIndex].Index]);
                                        parentGate.AddEntry(LogicGate.EntryKind.Gate, gateIndex);
                                    }
                                    else // Always at least one object available in file
                                    {
                                        LogicGate parentGate = this.GetGate(rootIndex);
                                        parentGate.AddEntry(LogicGate.EntryKind.Gate, gateIndex);
                                    }
                                }
                            }
                                
                            // The Description starts as the mode Label. It is prefixed by the FM
                            // block Title, or by the source root description for modes without a
                            // block, then cut to the description length limit. For example, Title
                            // Pump and Label Leak give Pump - Leak.
                            gate.Description = mode.Label;

                            // Priority and the voting rule apply only when the mode has an FM
                            // block; otherwise they keep the values from AddGate.
                            if (layer != null)
                            {
                                gate.Priority = layer.Scale;
                                if (gate.Priority > 1) gate.EventKind = AnalysisState.EventKind.Voting;
                            }
   
                            if (layer != null && layer.Title.Length > 0)
                            {
                                gate.Description = layer.Title + " - " + gate.Description;
                                gate.Description = TableDefinition.LimitLength(gate.Description, TableDefinition.LengthLimit.Description);
                            }
                            else if (layer == null && source.RootDescription.Length > 0)
                            {
                                gate.Description = source.RootDescription + " - " + gate.Description;
                                gate.Description = TableDefinition.LimitLength(gate.Description, TableDefinition.LengthLimit.Description);
                            }
                            gate.Value = mode.Factor;
                            // Span holds the mode index. No Source letter is set, because every
                            // failure model built below links to an FM mode.
                            gate.Span = wireIndex;
                        }
                    }
                }
            }
             

            SlotList looseGates = new SlotList();

            // Build potential full loops
            for (int gateIndex = 0; gateIndex < this.GateCount(); gateIndex++)
            {
                LogicGate gate = this.GetGate(gateIndex);
                gate.Offset = 0;

                // Offset marking works as in BuildFaultTreeGates. An unconnected gate that is an
                // input to several parents yields one primary event and one failure model per
                // input.
                if (gateIndex >= firstGate && gateIndex != rootIndex && gate.GetEntryCount() == 0)
                {
                    gate.Offset = 1;
                    looseGates.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, this, gateIndex, -1, -1));
                }
            }

            for (int gateIndex = 0; gateIndex < this.GateCount(); gateIndex++)
            {
                LogicGate gate = this.GetGate(gateIndex);
                for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
                {
                    GateNode entry = gate.GetEntry(entryIndex);
                    if (entry.Kind == LogicGate.EntryKind.Gate)
                    {
                        LogicGate childGate = this.GetGate(entry.Index);
                        if (childGate.Offset == 1)
                        {
                            string eventName = childGate.Name;
                            if (eventNames.GetNameIndex(eventName) != -1) eventName = eventNames.GenerateUniqueName(eventName, "Renamed");

                            int eventIndex = this.AddPrimaryEvent(eventName);
                            EventData primaryEvent = this.GetPrimaryEvent(eventIndex);
                            
                            eventNames.Register(eventName, eventIndex);

                            entry.Kind = LogicGate.EntryKind.PrimaryEvent;
                            entry.Index = eventIndex;

                            string modelName = eventName;
                            if (failureModelNames.GetNameIndex(modelName) != -1) modelName = failureModelNames.GenerateUniqueName(modelName, "Renamed");

                            int modelIndex = this.AddFailureModel(modelName);
                            failureModelNames.Register(modelName, modelIndex);

                            RuleGroup failureModel = this.GetFailureModel(modelIndex);
                            primaryEvent.LinkMode = AnalysisState.LinkKind.FailureModel;
                            primaryEvent.ParentIndex = modelIndex;
                            primaryEvent.Description = childGate.Description;

                            failureModel.IsUnconditional = false;
                            failureModel.Comment = childGate.Description;
                            failureModel.Settings.Kind = ModelType;
                            if (source == this)
                            {
                                failureModel.Bounds.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
                                failureModel.Bounds.IsEnabled = true;
                                // The link target is always FM mode Span here, whatever the gate's
                                // history.
                                failureModel.Bounds.Target = FaultTreeModel.ObjectType.FMMODE;
                                failureModel.Bounds.Index = childGate.Span;
                            }
                        }
                    }
                }
            }

            // Update loop
            if (looseGates.GetCount() > 0) this.CompactObjectLists(looseGates);

            RepairOrphanedFailureModes();

            if (source == this)
            {
                ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
                if (!DeferValidation)
                {
                    for (int modelIndex = firstFailureModel; modelIndex < this.FailureModelCount(); modelIndex++)
                    {
                        RuleGroup failureModel = this.GetFailureModel(modelIndex);
                        failureModel.Bounds.RefreshIndex();
                    }
                }
            }

            // Normalisation, input cleanup, rank assignment and layout run last, as in
            // BuildFaultTreeGates, once the final gate structure is in place.
            DiagramRenderer.NormalizeAllGates(this);
            DiagramRenderer.CleanupGateInputs();
            AnalysisState.AssignGroupRanks(this);
            DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);

            result.IsLocked = true;
            return result;
        }
	}
