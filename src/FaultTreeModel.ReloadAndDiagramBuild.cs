/*
 * Reloads parts of a fault model from the project files its entries point at, and turns a
 * parts-list hierarchy into either reliability block diagram blocks or fault-tree gates. The two
 * load methods share one shape. They record an undo step, remove the children of flagged entries,
 * and load each flagged entry's referenced project into a scratch model. They then prune that
 * model, paste at the entry, and rebuild depths before refreshing the trees. The two build methods
 * walk the parts-list blocks rank by rank, using blockMap so each child finds its parent's new
 * index, then attach new failure models and lay out the result. CopyObjectReference carries
 * library or external-project references from one model to another, and SimulationResults and
 * ResultHolder keep result arrays and importance groups that are copied and zeroed in place.
 */
using System.IO;

internal partial class FaultTreeModel
{
    /// <summary>
    /// Reloads FM blocks from the project named in each block's Footer. With loadAll true every
    /// flagged block is in scope; otherwise only the primary selection is. When the selected FM
    /// block is not flagged or has no Footer, the method returns fresh flags at once. IsLocked is
    /// set on the returned flags only once the reload has run.
    /// </summary>
    public StateFlags LoadFaultModels(bool loadAll)
    {
        StateFlags result = new StateFlags();
        ObjectSlot selection = new ObjectSlot();
        if (loadAll == false)
        {
            // When the selection is of another kind or out of range there is no early return, and
            // its Index is still compared with block indexes in both loops below.
            selection = TreeViewBuilder.GetPrimarySelection();
            if (selection.Kind == FaultTreeModel.ObjectType.FMBLOCK && selection.Index > -1 && selection.Index < this.FmBlockCount())
            {
                ModelData selected = this.GetFmBlock(selection.Index);
                if (selected.IsFlagged == false || selected.Footer.Length == 0)
                {
                    return result;
                }
            }
        }
        // The undo step is recorded before any block is removed or pasted, so it comes ahead of
        // every change this method makes.
        StartupManager.GetCurrentProject().RecordUndoStep(UndoAction.UndoKind.Paste, "Special");
        SlotList slots = new SlotList();
        for (int i = 0; i < this.FmBlockCount(); i++)
        {
            ModelData item = this.GetFmBlock(i);
            // Index serves here as the parent FM block index; a value of -1 marks a block with no
            // parent, which is never collected.
            if (item.Index != -1)
            {
                ModelData parent = this.GetFmBlock(item.Index);
                // Collects the children of every flagged parent that is in scope (any flagged
                // parent with loadAll, otherwise only the selected one); these are removed before
                // their parent is reloaded.
                if (parent.IsFlagged == true && (loadAll == true || selection.Index == item.Index))
                {
                    slots.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this, i, -1, -1));
                }
            }
        }
        // Compacting removes the collected children and shifts the remaining indexes. That is why
        // the loading loop below reads FmBlockCount afresh instead of reusing an earlier count.
        this.CompactObjectLists(slots);
        // originalCount is taken after compaction, so it counts only the blocks that survived the
        // removal.
        int originalCount = this.FmBlockCount();
        for (int j = 0; j < this.FmBlockCount(); j++)
        {
            ModelData item = this.GetFmBlock(j);
            // A block is loaded when it is flagged, has a Footer path and is in scope: loadAll,
            // the selected index, or an index at or beyond originalCount, so blocks appended while
            // this loop runs are handled too. A non-hidden block needs its Footer file to exist; a
            // hidden block skips that check and needs a successful login and project permission
            // instead. Example: loadAll false, selection 2, originalCount 5 means blocks 2, 5, 6
            // and up are considered, while 0, 1, 3 and 4 are not.
            if (item.IsFlagged == true && item.Footer.Length > 0 && ((loadAll == true || selection.Index == j) || j >= originalCount) && ((item.IsHidden == true || File.Exists(item.Footer)) && (item.IsHidden != true || (EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm) == true && EnterpriseProjectService.IsProjectPermitted(item.Footer) == true))))
            {
                // Each block gets its own empty scratch model; a failed open or load skips to the
                // next block and leaves this one as compaction left it.
                FaultTreeModel external = new FaultTreeModel("");
                if (item.IsHidden == true)
                {
                    if (EnterpriseProjectService.OpenProjectReadOnly(DiagramRenderer.ParentForm, item.Footer, external, true) == false)
                    {
                        continue;
                    }
                }
                else
                {
                    // The access mode read from the file path decides how LoadProject opens the
                    // file.
                    ProjectFile.CatalogKind kind = ProjectFile.GetAccessMode(item.Footer);
                    if (ProjectFile.LoadProject(external, item.Footer, kind, false, null) == false)
                    {
                        continue;
                    }
                }
                // The scratch model is pruned with an FMBLOCK slot of index -1 before objects are
                // pasted at block j of this model.
                slots = new SlotList();
                slots.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, external, -1, -1, -1));
                external.PruneUnreachable(slots, false);
                this.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, this, j, -1, -1));
            }
        }
        // After all pastes, depths and the FMEA structure data are rebuilt once over the whole
        // model, then the tree views are refreshed and both FM block and FM mode listeners are
        // notified.
        TreeViewBuilder.AssignDepths(this);
        FmeaFileTransfer.ResetStructureFlags(this);
        FmeaFileTransfer.ClearRootCauseFlags(this);
        FmeaFileTransfer.SortContributorLists(this, -1);
        FmeaFileTransfer.BuildDescendantList(this, null);
        TreeViewBuilder.RefreshTrees();
        ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.FMBLOCK);
        ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.FMMODE);
        result.IsLocked = true;
        return result;
    }

    /// <summary>
    /// Applies the LoadFaultModels procedure to SSA functions: IsSelected plays the flag role,
    /// Notes holds the project path, ParentIndex links a child to its parent, and IsLocked picks
    /// the enterprise-service route over a file on disk. Post-processing is shorter, covering only
    /// depths, the tree refresh and one SSA function notification. IsLocked on the returned flags
    /// again marks a completed reload.
    /// </summary>
    public StateFlags LoadSsaFunctions(bool loadAll)
    {
        StateFlags result = new StateFlags();
        ObjectSlot selection = new ObjectSlot();
        if (loadAll == false)
        {
            selection = TreeViewBuilder.GetPrimarySelection();
            if (selection.Kind == FaultTreeModel.ObjectType.SSAFUNCTION && selection.Index > -1 && selection.Index < this.SsaFunctionCount())
            {
                ModelNodeData selected = this.GetSsaFunction(selection.Index);
                if (selected.IsSelected == false || selected.Notes.Length == 0)
                {
                    return result;
                }
            }
        }
        StartupManager.GetCurrentProject().RecordUndoStep(UndoAction.UndoKind.Paste, "Special");
        SlotList slots = new SlotList();
        for (int i = 0; i < this.SsaFunctionCount(); i++)
        {
            ModelNodeData item = this.GetSsaFunction(i);
            if (item.ParentIndex != -1)
            {
                ModelNodeData parent = this.GetSsaFunction(item.ParentIndex);
                // Only children whose parent is selected and in scope are collected for removal.
                if (parent.IsSelected == true && (loadAll == true || selection.Index == item.ParentIndex))
                {
                    slots.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSAFUNCTION, this, i, -1, -1));
                }
            }
        }
        // As in LoadFaultModels, compaction shifts the remaining SSA function indexes, which is
        // why the loop re-reads the count on every pass.
        this.CompactObjectLists(slots);
        int originalCount = this.SsaFunctionCount();
        for (int j = 0; j < this.SsaFunctionCount(); j++)
        {
            ModelNodeData item = this.GetSsaFunction(j);
            // The j >= originalCount clause lets functions appended during this loop be reloaded
            // too. Locked functions skip the file check but need a login and project permission.
            if (item.IsSelected == true && item.Notes.Length > 0 && ((loadAll == true || selection.Index == j) || j >= originalCount) && ((item.IsLocked == true || File.Exists(item.Notes)) && (item.IsLocked != true || (EnterpriseProjectService.LoginUser(DiagramRenderer.ParentForm) == true && EnterpriseProjectService.IsProjectPermitted(item.Notes) == true))))
            {
                FaultTreeModel external = new FaultTreeModel("");
                if (item.IsLocked == true)
                {
                    if (EnterpriseProjectService.OpenProjectReadOnly(DiagramRenderer.ParentForm, item.Notes, external, true) == false)
                    {
                        continue;
                    }
                }
                else
                {
                    ProjectFile.CatalogKind kind = ProjectFile.GetAccessMode(item.Notes);
                    if (ProjectFile.LoadProject(external, item.Notes, kind, false, null) == false)
                    {
                        continue;
                    }
                }
                slots = new SlotList();
                slots.Add(new ObjectSlot(FaultTreeModel.ObjectType.SSAFUNCTION, external, -1, -1, -1));
                external.PruneUnreachable(slots, false);
                this.PasteObjects(new ObjectSlot(FaultTreeModel.ObjectType.SSAFUNCTION, this, j, -1, -1));
            }
        }
        TreeViewBuilder.AssignDepths(this);
        TreeViewBuilder.RefreshTrees();
        ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.SSAFUNCTION);
        result.IsLocked = true;
        return result;
    }
    /// <summary>
    /// Only Element entries of the parts list become diagram blocks or gates in the two build
    /// methods; entries of other kinds are skipped.
    /// </summary>
    public enum ItemKind
    {
        Empty,
        Element,
        Group
    }
    private enum AccessMode
    {
        Label,
        Identifier,
        Text,
        IntValue,
        Node,
        ItemState,
        ValueSet,
        Number,
        SecondaryNumber,
        RateUnit,
        RateMode
    }
    /// <summary>
    /// Tags ObjectSlot entries, name generators and references with the kind of object they
    /// address; paired with an index it picks an object from one of a model's typed lists.
    /// </summary>
    public enum ObjectType
    {
        NULLOBJECT,
        PROJECT,
        RBDBLOCK,
        RBDREPEATBLOCK,
        RBDNODE,
        RBDCONNECTION,
        RBDLABEL,
        LIBRARYBITMAP,
        LIBRARYBITMAPTYPE,
        GATE,
        PRIMARYEVENT,
        FTLABEL,
        FAILUREMODEL,
        GENERICPARAMETER,
        GENERICDATAGROUP,
        WEIBULLSET,
        WEIBULLSETTYPE,
        PRIMARYEVENTGROUP,
        CCFMODELGROUP,
        CCFMODEL,
        ETCOLUMNHEADER,
        ETBRANCH,
        ETLABEL,
        CONSEQUENCE,
        MARKOVMODELGROUP,
        MARKOVMODEL,
        PSEUDOGATE,
        PSEUDOEVENT,
        PSEUDOMODEL,
        RBDPSEUDOGATE,
        RBDPSEUDOEVENT,
        PDBLOCK,
        PDDERATING,
        PDTASK,
        PDUSERDEFAULT,
        FMBLOCK,
        FMMODE,
        FMSEVERITY,
        FMAPPORT,
        FMPHRASE,
        GROWTHSET,
        GROWTHSETTYPE,
        ALLOCATIONBLOCK,
        SSACLASSIFICATION,
        SSADETECTIONMETHOD,
        SSADETECTIONMETHODTYPE,
        SSADOCUMENT,
        SSADOCUMENTGROUP,
        SSAEFFECT,
        SSAEFFECTTYPE,
        SSAENVIRONMENT,
        SSAFAILURE,
        SSAFUNCTION,
        SSAPHASE,
        SSAPHRASE,
        SSAPHRASETYPE
    }

    /// <summary>
    /// Builds RBD blocks from the parts-list blocks of the clipboard's first model. Work happens
    /// only when the clipboard has a first target with a non-zero count and that target is this
    /// model; otherwise fresh flags return unchanged. With an RBD block target that has an index,
    /// new blocks go under it; otherwise a new root block named after the model is created.
    /// IsLocked on the result marks that blocks were built.
    /// </summary>
    public StateFlags BuildRbdDiagram(ObjectSlot target)
    {
        StateFlags result = new StateFlags();
        if (StartupManager.clipboard.GetFirstTarget() == null)
        {
            return result;
        }
        if (StartupManager.clipboard.GetCount() == 0)
        {
            return result;
        }
        FaultTreeModel source = StartupManager.clipboard.GetFirstTarget();
        if (source == this)
        {
            // firstBlock and firstModel mark where this call's blocks and failure models start, so
            // the later passes touch only what this call adds.
            int firstBlock = this.RbdBlockCount();
            int firstModel = this.FailureModelCount();
            TreeViewBuilder.AssignDepths(this);
            NameGenerator blockNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDBLOCK);
            NameGenerator connectionNames = new NameGenerator(this, FaultTreeModel.ObjectType.RBDCONNECTION);
            NameGenerator modelNames = new NameGenerator(this, FaultTreeModel.ObjectType.FAILUREMODEL);
            int maxRank = -1;
            // blockMap maps each parts-list index to the RBD block made for it, with -1 meaning
            // not created (filtered out or not reached yet); maxRank bounds the rank loop.
            int[] blockMap = new int[source.PdBlockCount()];
            for (int i = 0; i < source.PdBlockCount(); i++)
            {
                RbdBlock pdBlock = source.GetPdBlock(i);
                if (pdBlock.Rank > maxRank)
                {
                    maxRank = pdBlock.Rank;
                }
                blockMap[i] = -1;
            }
            BoundsD targetBounds = new BoundsD();
            bool placeAtOrigin = false;
            // The target group's bounds are recorded before anything is added, so the new group
            // can be shifted relative to them later. Bounds at (0,0) are replaced by the renderer
            // origin and set placeAtOrigin, which changes the X offset and triggers centring at
            // the end.
            if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
            {
                targetBounds = DiagramRenderer.GetGroupBounds(this, target.Index, false, false);
                if (targetBounds.Left == 0.0 && targetBounds.Top == 0.0)
                {
                    targetBounds.Left = DiagramRenderer.originX;
                    targetBounds.Top = DiagramRenderer.originY;
                    placeAtOrigin = true;
                }
            }
            int rootIndex = -1;
            // Margin counts the children already laid out under a block and Padding holds the last
            // child laid out (-1 for none); the layout pass below relies on both starting at these
            // values.
            if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK && target.Index != -1)
            {
                rootIndex = target.Index;
                ComponentRecord root = this.GetRbdBlock(rootIndex);
                root.Margin = 0;
                root.Padding = -1;
            }
            else
            {
                // A name already used by an RBD block is passed through FormatObjectName, and the
                // final name is registered so later blocks cannot reuse it.
                string rootName = source.ModelName;
                if (this.FindRbdBlock(rootName) != -1)
                {
                    rootName = this.FormatObjectName(FaultTreeModel.ObjectType.RBDBLOCK, rootName);
                }
                rootIndex = this.AddRbdBlock(rootName);
                this.RootBlockIndex = rootIndex;
                ComponentRecord root = this.GetRbdBlock(rootIndex);
                root.Title = source.ModelDescription;
                blockNames.Register(rootName, rootIndex);
                root.Margin = 0;
                root.Padding = -1;
            }
            // Going by ascending rank lets a child find its parent in blockMap once the parent's
            // rank has been processed. When the parent was filtered out or is not created yet, the
            // child hangs under the root. Example: a rank-0 part mapped to block 12 gives its
            // rank-1 child Depth 12.
            for (int rank = 0; rank <= maxRank; rank++)
            {
                for (int i = 0; i < source.PdBlockCount(); i++)
                {
                    RbdBlock pdBlock = source.GetPdBlock(i);
                    // IncludeAll bypasses the kind filter, so every Element of each rank is
                    // converted.
                    if (pdBlock.ItemType == FaultTreeModel.ItemKind.Element && pdBlock.Rank == rank && (this.IncludeAll || CodeRegistry.MatchesKinds(pdBlock.Kind)))
                    {
                        string name = pdBlock.Name;
                        // A clashing name is replaced by a generated unique name using the
                        // "Renamed" marker.
                        if (blockNames.GetNameIndex(name) != -1)
                        {
                            name = blockNames.GenerateUniqueName(name, "Renamed");
                        }
                        int blockIndex = this.AddRbdBlock(name);
                        ComponentRecord block = this.GetRbdBlock(blockIndex);
                        if (source != this)
                        {
                            block.Source = pdBlock.Name;
                        }
                        else
                        {
                            // Source holds the parts-list index as text for now; the failure-model
                            // pass parses it back and the layout pass clears it.
                            block.Source = ValueConverter.FormatInteger(i);
                        }
                        blockNames.Register(name, blockIndex);
                        // Depth holds the parent RBD block index in this method, and the layout
                        // pass groups children by it.
                        blockMap[i] = blockIndex;
                        if (pdBlock.SourceIndex != -1 && blockMap[pdBlock.SourceIndex] != -1)
                        {
                            block.Depth = blockMap[pdBlock.SourceIndex];
                        }
                        else
                        {
                            block.Depth = rootIndex;
                        }
                        block.Comment = pdBlock.Category;
                        block.Title = pdBlock.Label;
                        block.Note = pdBlock.Notes;
                        block.Family = pdBlock.Expression;
                        block.Code = pdBlock.Unit;
                        // A selected Quantity parameter sets both Step and Divisor, and a quantity
                        // above one makes the block voting. Example: quantity 3 gives Step 3,
                        // Divisor 3 and EventKind.Voting, while quantity 1 leaves the event type
                        // as it was.
                        RankedEntry quantity = CodeRegistry.GetParameter(pdBlock, CodeRegistry.ParameterId.Quantity);
                        if (quantity.IsSelected)
                        {
                            block.Step = quantity.Rank;
                            block.Divisor = quantity.Rank;
                        }
                        if (block.Step > 1)
                        {
                            block.EventType = AnalysisState.EventKind.Voting;
                        }
                        block.Tag = pdBlock.Comment;
                        block.Margin = 0;
                        block.Padding = -1;
                        block.Opacity = pdBlock.Minimum;
                    }
                }
            }
            TreeViewBuilder.AssignDepths(this);
            // Second pass, run after AssignDepths: each new block whose IsVisible is false gets
            // its own failure model, named after the block and made unique among models. The block
            // then links to that model through LinkType and Index.
            for (int i = firstBlock; i < this.RbdBlockCount(); i++)
            {
                ComponentRecord block = this.GetRbdBlock(i);
                if (!block.IsVisible)
                {
                    string modelName = block.Name;
                    if (modelNames.GetNameIndex(modelName) != -1)
                    {
                        modelName = modelNames.GenerateUniqueName(modelName, "Renamed");
                    }
                    int modelIndex = this.AddFailureModel(modelName);
                    modelNames.Register(modelName, modelIndex);
                    RuleGroup model = this.GetFailureModel(modelIndex);
                    block.LinkType = AnalysisState.LinkKind.FailureModel;
                    block.Index = modelIndex;
                    model.IsUnconditional = false;
                    model.Comment = block.Title;
                    // SyncUpgrading selects the RateMttr model type over plain Rate.
                    if (this.SyncUpgrading)
                    {
                        model.Settings.Kind = ReliabilityModel.ModelType.RateMttr;
                    }
                    else
                    {
                        model.Settings.Kind = ReliabilityModel.ModelType.Rate;
                    }
                    // The new model links back to the parts-list block in this project, using the
                    // index saved in Source. A new root block has an empty Source and gets no link.
                    if (source == this && block.Source.Length > 0)
                    {
                        model.Bounds.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
                        model.Bounds.IsEnabled = true;
                        model.Bounds.Target = FaultTreeModel.ObjectType.PDBLOCK;
                        model.Bounds.Index = ValueConverter.ParseInt(block.Source);
                    }
                }
            }
            // Layout pass over the new blocks. Source is cleared now that its index has been used,
            // and direct children of the target are marked IsHidden.
            for (int i = firstBlock; i < this.RbdBlockCount(); i++)
            {
                ComponentRecord block = this.GetRbdBlock(i);
                block.Source = "";
                if (block.Depth == target.Index)
                {
                    block.IsHidden = true;
                }
                if (block.Depth != -1)
                {
                    ComponentRecord parent = this.GetRbdBlock(block.Depth);
                    // Children are placed on a grid six to a row, with the parent's Margin as the
                    // running count: row is Margin divided by 6 and column is the remainder.
                    // Example: Margin 7 gives row 1 and column 1, so X = 2*originX + (100 +
                    // originX) and Y = 2*originY + (60 + 2*originY), before snapping.
                    int row = parent.Margin / 6;
                    int column = parent.Margin - (row * 6);
                    block.StartRange.X = (2.0 * DiagramRenderer.originX) + (column * (100.0 + DiagramRenderer.originX));
                    block.StartRange.Y = (2.0 * DiagramRenderer.originY) + (row * (60.0 + (2.0 * DiagramRenderer.originY)));
                    block.StartRange = DiagramRenderer.SnapPoint(block.StartRange);
                    // From the second child on, a connection runs from the previous sibling
                    // (Padding) to this block, grouped under the parent, so siblings are chained
                    // in creation order. Margin and Padding are then advanced.
                    if (parent.Padding != -1)
                    {
                        string connectionName = block.Name;
                        if (connectionNames.GetNameIndex(connectionName) != -1)
                        {
                            connectionName = connectionNames.GenerateUniqueName(connectionName, "Renamed");
                        }
                        int connectionIndex = this.AddRbdConnection(connectionName);
                        connectionNames.Register(connectionName, connectionIndex);
                        SectionLayout connection = this.GetRbdConnection(connectionIndex);
                        connection.PrimaryReference.Target = this;
                        connection.PrimaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
                        connection.PrimaryReference.Index = parent.Padding;
                        connection.SecondaryReference.Target = this;
                        connection.SecondaryReference.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
                        connection.SecondaryReference.Index = i;
                        connection.GroupId = block.Depth;
                    }
                    parent.Margin++;
                    parent.Padding = i;
                }
            }
            // The target group's bounds are measured again after the additions; when they have
            // positive Right and Bottom, the new children are shifted by offsets taken from the
            // recorded target bounds. Example: target Left 40 and new Left 10 give offsetX 30,
            // while placeAtOrigin uses Left + Right in place of Left. offsetY adds originY as an
            // extra gap.
            BoundsD newBounds = DiagramRenderer.GetGroupBounds(this, target.Index, true, false);
            if ((newBounds.Right > 0.0) && (newBounds.Bottom > 0.0))
            {
                double offsetX = targetBounds.Left - newBounds.Left;
                if (placeAtOrigin)
                {
                    offsetX = (targetBounds.Left + targetBounds.Right) - newBounds.Left;
                }
                double offsetY = ((targetBounds.Top + targetBounds.Bottom) - newBounds.Top) + DiagramRenderer.originY;
                for (int i = firstBlock; i < this.RbdBlockCount(); i++)
                {
                    ComponentRecord block = this.GetRbdBlock(i);
                    // Only blocks whose Depth equals target.Index are moved; deeper blocks keep
                    // their grid positions.
                    if (block.Depth == target.Index)
                    {
                        block.StartRange.X += offsetX;
                        block.StartRange.Y += offsetY;
                        block.StartRange = DiagramRenderer.SnapPoint(block.StartRange);
                    }
                }
                for (int i = firstBlock; i < this.RbdRepeatBlockCount(); i++)
                {
                    SeriesItem repeatBlock = this.GetRbdRepeatBlock(i);
                    // Repeat blocks whose SortOrder equals the target index get the same shift and
                    // snapping.
                    if (repeatBlock.SortOrder == target.Index)
                    {
                        repeatBlock.Options.X += offsetX;
                        repeatBlock.Options.Y += offsetY;
                        repeatBlock.Options = DiagramRenderer.SnapPoint(repeatBlock.Options);
                    }
                }
                if (placeAtOrigin)
                {
                    DiagramRenderer.CenterSelection(false);
                }
            }
            // Orphaned failure modes are repaired and this-project links updated before the Bounds
            // of the new failure models (from firstModel on) are reset, which is skipped while
            // DeferValidation is set.
            this.RepairOrphanedFailureModes();
            if (source == this)
            {
                ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
                if (!this.DeferValidation)
                {
                    for (int i = firstModel; i < this.FailureModelCount(); i++)
                    {
                        RuleGroup model = this.GetFailureModel(i);
                        model.Bounds.Reset();
                    }
                }
            }
            result.IsLocked = true;
        }
        return result;
    }

    /// <summary>
    /// Builds fault-tree gates from the same parts-list data under the same clipboard preconditions
    /// as BuildRbdDiagram. Each Element becomes a gate entered under its parent gate or the root.
    /// New gates left with no entries are turned into primary events with failure models, and the
    /// tree is then normalised, ranked and laid out from the centre top. IsLocked on the result
    /// marks that gates were built.
    /// </summary>
    public StateFlags BuildGateDiagram(ObjectSlot target)
    {
        StateFlags result = new StateFlags();
        if (StartupManager.clipboard.GetFirstTarget() == null)
        {
            return result;
        }
        if (StartupManager.clipboard.GetCount() == 0)
        {
            return result;
        }
        FaultTreeModel source = StartupManager.clipboard.GetFirstTarget();
        if (source == this)
        {
            int firstGate = this.GateCount();
            this.PrimaryEventCount();
            int firstModel = this.FailureModelCount();
            TreeViewBuilder.AssignDepths(this);
            NameGenerator gateNames = new NameGenerator(this, FaultTreeModel.ObjectType.GATE);
            NameGenerator eventNames = new NameGenerator(this, FaultTreeModel.ObjectType.PRIMARYEVENT);
            NameGenerator modelNames = new NameGenerator(this, FaultTreeModel.ObjectType.FAILUREMODEL);
            int maxRank = -1;
            // blockMap plays the same role as in BuildRbdDiagram, mapping parts-list indexes to
            // the new gate indexes.
            int[] blockMap = new int[source.PdBlockCount()];
            int index = 0;
            while (index < source.PdBlockCount())
            {
                RbdBlock pdBlock = source.GetPdBlock(index);
                if (pdBlock.Rank > maxRank)
                {
                    maxRank = pdBlock.Rank;
                }
                blockMap[index] = -1;
                index++;
            }
            int rootIndex = -1;
            // A gate target with an index is reused as the root; otherwise a new gate named from
            // ModelName (made unique if taken) becomes the root and RootGateIndex.
            if ((target.Kind == FaultTreeModel.ObjectType.GATE) && (target.Index != -1))
            {
                rootIndex = target.Index;
            }
            else
            {
                string rootName = source.ModelName;
                if (this.FindGateIndex(rootName) != -1)
                {
                    rootName = this.FormatObjectName(FaultTreeModel.ObjectType.GATE, rootName);
                }
                rootIndex = this.AddGate(rootName);
                this.RootGateIndex = rootIndex;
                LogicGate root = this.GetGate(rootIndex);
                root.Description = source.ModelDescription;
                gateNames.Register(rootName, rootIndex);
            }
            int rank = 0;
            while (rank <= maxRank)
            {
                int blockIndex = 0;
                while (blockIndex < source.PdBlockCount())
                {
                    RbdBlock pdBlock = source.GetPdBlock(blockIndex);
                    if (((pdBlock.ItemType == FaultTreeModel.ItemKind.Element) && (pdBlock.Rank == rank)) && (this.IncludeAll || CodeRegistry.MatchesKinds(pdBlock.Kind)))
                    {
                        string name = pdBlock.Name;
                        if (gateNames.GetNameIndex(name) != -1)
                        {
                            name = gateNames.GenerateUniqueName(name, "Renamed");
                        }
                        int gateIndex = this.AddGate(name);
                        LogicGate gate = this.GetGate(gateIndex);
                        gateNames.Register(name, gateIndex);
                        blockMap[blockIndex] = gateIndex;
                        // The mapped parent gate is used when the parent part was created earlier;
                        // otherwise the root is used. The new gate is added to it as a Gate entry.
                        LogicGate parent = ((pdBlock.SourceIndex != -1) && (blockMap[pdBlock.SourceIndex] != -1)) ? this.GetGate(blockMap[pdBlock.SourceIndex]) : this.GetGate(rootIndex);
                        parent.AddEntry(LogicGate.EntryKind.Gate, gateIndex);
                        gate.Description = pdBlock.Label;
                        RankedEntry quantity = CodeRegistry.GetParameter(pdBlock, CodeRegistry.ParameterId.Quantity);
                        if (quantity.IsSelected)
                        {
                            // Priority takes the selected quantity, and a value above one makes
                            // the gate voting; for example, quantity 2 gives Priority 2 and
                            // Voting.
                            gate.Priority = quantity.Rank;
                            if (gate.Priority > 1)
                            {
                                gate.EventKind = AnalysisState.EventKind.Voting;
                            }
                        }
                        gate.Value = pdBlock.Minimum;
                        // Span keeps the parts-list index so the later failure model can link back
                        // to its PD block.
                        gate.Span = blockIndex;
                    }
                    blockIndex++;
                }
                rank++;
            }
            // Offset serves as a temporary mark: it is cleared on every gate, then set to 1 on new
            // non-root gates with no entries. Those gates are collected for removal.
            SlotList emptyGates = new SlotList();
            for (int i = 0; i < this.GateCount(); i++)
            {
                LogicGate gate = this.GetGate(i);
                gate.Offset = 0;
                if (((i >= firstGate) && (i != rootIndex)) && (gate.GetEntryCount() == 0))
                {
                    gate.Offset = 1;
                    emptyGates.Add(new ObjectSlot(FaultTreeModel.ObjectType.GATE, this, i, -1, -1));
                }
            }
            // Each entry that points at a marked gate is rewritten to a new primary event, linked
            // to a new failure model described by the gate's Description and pointing at the PD
            // block in Span. This runs before compaction, so no entry is left referring to a
            // removed gate.
            for (int i = 0; i < this.GateCount(); i++)
            {
                LogicGate gate = this.GetGate(i);
                for (int j = 0; j < gate.GetEntryCount(); j++)
                {
                    GateNode entry = gate.GetEntry(j);
                    if (entry.Kind == LogicGate.EntryKind.Gate)
                    {
                        LogicGate child = this.GetGate(entry.Index);
                        if (child.Offset == 1)
                        {
                            string eventName = child.Name;
                            if (eventNames.GetNameIndex(eventName) != -1)
                            {
                                eventName = eventNames.GenerateUniqueName(eventName, "Renamed");
                            }
                            int eventIndex = this.AddPrimaryEvent(eventName);
                            EventData primaryEvent = this.GetPrimaryEvent(eventIndex);
                            eventNames.Register(eventName, eventIndex);
                            entry.Kind = LogicGate.EntryKind.PrimaryEvent;
                            entry.Index = eventIndex;
                            string modelName = eventName;
                            if (modelNames.GetNameIndex(modelName) != -1)
                            {
                                modelName = modelNames.GenerateUniqueName(modelName, "Renamed");
                            }
                            int modelIndex = this.AddFailureModel(modelName);
                            modelNames.Register(modelName, modelIndex);
                            RuleGroup model = this.GetFailureModel(modelIndex);
                            primaryEvent.LinkMode = AnalysisState.LinkKind.FailureModel;
                            primaryEvent.ParentIndex = modelIndex;
                            model.IsUnconditional = false;
                            model.Comment = child.Description;
                            if (this.SyncUpgrading)
                            {
                                model.Settings.Kind = ReliabilityModel.ModelType.RateMttr;
                            }
                            else
                            {
                                model.Settings.Kind = ReliabilityModel.ModelType.Rate;
                            }
                            if (source == this)
                            {
                                model.Bounds.Scope = ProjectSourceHelper.ProjectScope.ThisProject;
                                model.Bounds.IsEnabled = true;
                                model.Bounds.Target = FaultTreeModel.ObjectType.PDBLOCK;
                                model.Bounds.Index = child.Span;
                            }
                        }
                    }
                }
            }
            // Compaction runs only when some gate was marked, and removes the gates that were
            // replaced by primary events.
            if (emptyGates.GetCount() > 0)
            {
                this.CompactObjectLists(emptyGates);
            }
            // As in the RBD build, repair and link updates come before the new models' Bounds are
            // reset unless DeferValidation is set.
            this.RepairOrphanedFailureModes();
            if (source == this)
            {
                ProjectSourceHelper.UpdateThisProjectLinks(this, true, false);
                if (!this.DeferValidation)
                {
                    for (int i = firstModel; i < this.FailureModelCount(); i++)
                    {
                        RuleGroup model = this.GetFailureModel(i);
                        model.Bounds.Reset();
                    }
                }
            }
            // Final order: normalise gates, refresh the diagram, assign group ranks, then lay out
            // from the centre top.
            DiagramRenderer.NormalizeAllGates(this);
            DiagramRenderer.RefreshDiagram();
            AnalysisState.AssignGroupRanks(this);
            DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);
            result.IsLocked = true;
        }
        return result;
    }

    /// <summary>
    /// Copies the reference setting of object sourceIndex in other onto object targetIndex of this
    /// model, for FM blocks, failure models, SSA failures and allocation blocks. Nothing happens
    /// when other is this model or for any other kind. An enabled parts-library reference is copied
    /// with Index set to -1 and IsFound set to true.
    /// </summary>
    public void CopyObjectReference(FaultTreeModel other, FaultTreeModel.ObjectType kind, int sourceIndex, int targetIndex)
    {
        if (other != this)
        {
            if (kind == FaultTreeModel.ObjectType.FMBLOCK)
            {
                ModelData block = other.GetFmBlock(sourceIndex);
                if ((block.Options.IsEnabled == true) && (block.Options.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary))
                {
                    SearchState reference = new SearchState();
                    reference.CopyFrom(block.Options);
                    reference.Index = -1;
                    reference.IsFound = true;
                    this.SetValueSet(kind, targetIndex, reference);
                }
            }
            else if (kind == FaultTreeModel.ObjectType.FAILUREMODEL)
            {
                RuleGroup model = other.GetFailureModel(sourceIndex);
                if ((model.Bounds.IsEnabled == true) && (model.Bounds.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary))
                {
                    SearchState reference = new SearchState();
                    reference.CopyFrom(model.Bounds);
                    reference.Index = -1;
                    reference.IsFound = true;
                    this.SetValueSet(kind, targetIndex, reference);
                }
                else if ((this.AllowExport == true) && (model.IsUnconditional == true))
                {
                    SearchState reference = new SearchState();
                    reference.IsEnabled = true;
                    reference.Scope = ProjectSourceHelper.ProjectScope.ExternalProject;
                    reference.Target = FaultTreeModel.ObjectType.FAILUREMODEL;
                    reference.Pattern = model.Name;
                    // When the project document can be edited, the reference stores the project ID
                    // and matches case-sensitively; otherwise it stores the file name and matches
                    // without regard to case.
                    if (EnterpriseProjectService.CanEditProjectDocument(other, true) == true)
                    {
                        reference.Text = other.Project.ID.ToString();
                        reference.IsCaseSensitive = true;
                    }
                    else
                    {
                        reference.Text = other.FileName;
                        reference.IsCaseSensitive = false;
                    }
                    reference.IsFound = true;
                    this.SetValueSet(kind, targetIndex, reference);
                }
            }
            else if (kind == FaultTreeModel.ObjectType.SSAFAILURE)
            {
                EventNode2 failure = other.GetSsaFailure(sourceIndex);
                if ((failure.Attributes.IsEnabled == true) && (failure.Attributes.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary))
                {
                    SearchState reference = new SearchState();
                    reference.CopyFrom(failure.Attributes);
                    reference.Index = -1;
                    reference.IsFound = true;
                    this.SetValueSet(kind, targetIndex, reference);
                }
            }
            else if (kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
            {
                EventParameters allocation = other.GetAllocationBlock(sourceIndex);
                if ((allocation.Distribution.IsEnabled == true) && (allocation.Distribution.Scope == ProjectSourceHelper.ProjectScope.PartsLibrary))
                {
                    SearchState reference = new SearchState();
                    reference.CopyFrom(allocation.Distribution);
                    reference.Index = -1;
                    reference.IsFound = true;
                    this.SetValueSet(kind, targetIndex, reference);
                }
            }
        }
    }
}

internal partial class SimulationResults
{
    #region Fields
    /// <summary>
    /// Each array holds StartupManager.DefaultPrecision values and is allocated once in the
    /// constructor. CopyFrom and Reset write into the existing arrays, and CopyFrom reads
    /// DefaultPrecision entries from the other instance's arrays.
    /// </summary>
    public double[] Upper90;
    public double[] Upper95;
    public double[] Upper99;
    public double[] TwoSidedLower90;
    public double[] Totals;
    public double[] TwoSidedLower95;
    public double[] TwoSidedLower99;
    public double[] TwoSidedUpper90;
    public double[] TwoSidedUpper95;
    public double[] TwoSidedUpper99;
    public double[] LowerTotals;
    public double[] UpperTotals;
    public double[] Mean;
    public double[] StdDev;
    /// <summary>
    /// One histogram list per slot; Reset zeros its values but keeps their count.
    /// </summary>
    public ValueList[] Histograms;
    /// <summary>
    /// The six importance groups are copied by their own CopyFrom and cleared by Reset to Index -1
    /// with no children.
    /// </summary>
    public ChannelGroup RiskImportance;
    public ChannelGroup GateImportance;
    public ChannelGroup ConsequenceImportance;
    public ChannelGroup RiskGroupImportance;
    public ChannelGroup GateGroupImportance;
    public ChannelGroup ConsequenceGroupImportance;
    #endregion
    /// <summary>
    /// Allocates every array at DefaultPrecision length and creates every histogram list and
    /// importance group, so no field is left null.
    /// </summary>
    public SimulationResults()
    {
        this.Upper90 = new double[StartupManager.DefaultPrecision];
        this.Upper95 = new double[StartupManager.DefaultPrecision];
        this.TwoSidedLower99 = new double[StartupManager.DefaultPrecision];
        this.TwoSidedUpper90 = new double[StartupManager.DefaultPrecision];
        this.TwoSidedUpper95 = new double[StartupManager.DefaultPrecision];
        this.TwoSidedUpper99 = new double[StartupManager.DefaultPrecision];
        this.LowerTotals = new double[StartupManager.DefaultPrecision];
        this.UpperTotals = new double[StartupManager.DefaultPrecision];
        this.Mean = new double[StartupManager.DefaultPrecision];
        this.StdDev = new double[StartupManager.DefaultPrecision];
        this.Upper99 = new double[StartupManager.DefaultPrecision];
        this.TwoSidedLower90 = new double[StartupManager.DefaultPrecision];
        this.Totals = new double[StartupManager.DefaultPrecision];
        this.TwoSidedLower95 = new double[StartupManager.DefaultPrecision];
        this.GateImportance = new ChannelGroup();
        this.ConsequenceImportance = new ChannelGroup();
        this.RiskImportance = new ChannelGroup();
        this.GateGroupImportance = new ChannelGroup();
        this.ConsequenceGroupImportance = new ChannelGroup();
        this.RiskGroupImportance = new ChannelGroup();
        this.Histograms = new ValueList[StartupManager.DefaultPrecision];
        for (int i = 0; i < StartupManager.DefaultPrecision; i++)
        {
            this.Histograms[i] = new ValueList();
        }
    }

    /// <summary>
    /// Copies slot by slot into this instance's existing arrays, copies histograms through
    /// ValueList.CopyFrom and then the six importance groups, so the arrays themselves are never
    /// replaced.
    /// </summary>
    public void CopyFrom(SimulationResults other)
    {
        for (int i = 0; i < StartupManager.DefaultPrecision; i++)
        {
            this.Upper90[i] = other.Upper90[i];
            this.Upper95[i] = other.Upper95[i];
            this.TwoSidedLower99[i] = other.TwoSidedLower99[i];
            this.TwoSidedUpper90[i] = other.TwoSidedUpper90[i];
            this.TwoSidedUpper95[i] = other.TwoSidedUpper95[i];
            this.TwoSidedUpper99[i] = other.TwoSidedUpper99[i];
            this.LowerTotals[i] = other.LowerTotals[i];
            this.UpperTotals[i] = other.UpperTotals[i];
            this.Mean[i] = other.Mean[i];
            this.StdDev[i] = other.StdDev[i];
            this.Upper99[i] = other.Upper99[i];
            this.TwoSidedLower90[i] = other.TwoSidedLower90[i];
            this.Totals[i] = other.Totals[i];
            this.TwoSidedLower95[i] = other.TwoSidedLower95[i];
            this.Histograms[i].CopyFrom(other.Histograms[i]);
        }
        this.GateImportance.CopyFrom(other.GateImportance);
        this.ConsequenceImportance.CopyFrom(other.ConsequenceImportance);
        this.RiskImportance.CopyFrom(other.RiskImportance);
        this.GateGroupImportance.CopyFrom(other.GateGroupImportance);
        this.ConsequenceGroupImportance.CopyFrom(other.ConsequenceGroupImportance);
        this.RiskGroupImportance.CopyFrom(other.RiskGroupImportance);
    }

    /// <summary>
    /// Returns the instance to its empty state: groups get Index -1 and no children, every array
    /// slot becomes 0.0, and each histogram keeps its length with every value zeroed.
    /// </summary>
    public void Reset()
    {
        this.GateImportance.Index = -1;
        this.ConsequenceImportance.Index = -1;
        this.RiskImportance.Index = -1;
        this.GateGroupImportance.Index = -1;
        this.ConsequenceGroupImportance.Index = -1;
        this.RiskGroupImportance.Index = -1;
        this.GateImportance.Children.Clear();
        this.ConsequenceImportance.Children.Clear();
        this.RiskImportance.Children.Clear();
        this.GateGroupImportance.Children.Clear();
        this.ConsequenceGroupImportance.Children.Clear();
        this.RiskGroupImportance.Children.Clear();
        for (int i = 0; i < StartupManager.DefaultPrecision; i++)
        {
            this.Upper90[i] = 0.0;
            this.Upper95[i] = 0.0;
            this.TwoSidedLower99[i] = 0.0;
            this.TwoSidedUpper90[i] = 0.0;
            this.TwoSidedUpper95[i] = 0.0;
            this.TwoSidedUpper99[i] = 0.0;
            this.LowerTotals[i] = 0.0;
            this.UpperTotals[i] = 0.0;
            this.Mean[i] = 0.0;
            this.StdDev[i] = 0.0;
            this.Upper99[i] = 0.0;
            this.TwoSidedLower90[i] = 0.0;
            this.Totals[i] = 0.0;
            this.TwoSidedLower95[i] = 0.0;
            for (int j = 0; j < this.Histograms[i].Values.Count; j++)
            {
                this.Histograms[i].Values[j] = 0.0;
            }
        }
    }
}
/// <summary>
/// Holds one block importance group with the same create, copy and reset pattern as
/// SimulationResults.
/// </summary>
internal class ResultHolder
{
    #region Fields
    public ChannelGroup BlockImportance;
    #endregion

    public ResultHolder()
    {
        this.BlockImportance = new ChannelGroup();
    }
    /// <summary>
    /// Copies the group's contents through ChannelGroup.CopyFrom; this holder keeps its own group
    /// object.
    /// </summary>
    public void CopyFrom(ResultHolder other)
    {
        this.BlockImportance.CopyFrom(other.BlockImportance);
    }
    /// <summary>
    /// Clears the group to Index -1 with no children, matching SimulationResults.Reset.
    /// </summary>
    public void Reset()
    {
        this.BlockImportance.Index = -1;
        this.BlockImportance.Children.Clear();
    }
}
