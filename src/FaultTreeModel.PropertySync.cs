internal partial class FaultTreeModel
{
    /// <summary>
    /// Reads or writes one shared property of one project item, chosen by objectType and id. The
    /// mode picks the property and read picks the direction. Across the item types the modes map
    /// the same way: Step0 is the display name; Step1 is the identifier, and it is only ever read;
    /// Step2 is the description text; Step3 is an integer ordering or rank value; Step4 is the tree
    /// node; Step5 is the kind. Step6 to Step10 are used only by the few types that handle them.
    /// Every value travels through val. A read fills only the one field that matches the mode and
    /// leaves the rest of val as it was. A mode a type does not handle changes nothing, in either
    /// direction, and raises no error.
    /// </summary>
    private void SyncProperty( ObjectType objectType, int id, AccessMode mode, bool read, ref TreeEntry3 val )
    {
        // An id of -1 stands for "no item" for every type except the project, so the call returns
        // at once and val keeps whatever the caller put in it. The project branch never looks at
        // id, so -1 is accepted there.
        if ( objectType != ObjectType.PROJECT && id == -1 )
        {
            return;
        }

        // The project is the model's own header, not an item from a collection, so its values come
        // from members of this class and no lookup by id is made.
        if ( objectType == ObjectType.PROJECT )
        {
            if ( read )
            {
                // Step0 maps to the project title, and Step2 maps to the project comment.
                if ( mode == AccessMode.Step0 )
                    val.Name = Title;
                else if ( mode == AccessMode.Step1 )
                {
                    // When Project is null, val.Name is left untouched rather than cleared. A
                    // caller that reuses val can therefore see a name left over from an earlier
                    // call.
                    if ( Project != null )
                        val.Name = Project.ID.ToString();
                }
                else if ( mode == AccessMode.Step2 )
                    val.Name = Comment;
                else if ( mode == AccessMode.Step4 )
                    val.Node = ItemNode;
            }
            else
            {
                // The project identifier has no write branch here, so writing Step1 is silently
                // ignored.
                if ( mode == AccessMode.Step0 )
                    Title = val.Name;
                else if ( mode == AccessMode.Step2 )
                    Comment = val.Name;
                else if ( mode == AccessMode.Step4 )
                    ItemNode = val.Node;
            }
        }
        else if ( objectType == ObjectType.PRIMARYEVENTGROUP )
        {
            // The group is looked up once, and the same instance is read or written for the chosen
            // mode. Writes change the live item directly; no copy is made here.
            TreeItem2 eventGroup = GetPrimaryEventGroup( id );
            if ( read )
            {
                // The Step3 read and write both go through ImageIndex, so the ordering value and
                // the image index are one stored number for this type.
                if ( mode == AccessMode.Step0 )
                    val.Name = eventGroup.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = eventGroup.Identifier;
                else if ( mode == AccessMode.Step2 )
                    val.Name = eventGroup.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = eventGroup.ImageIndex;
                else if ( mode == AccessMode.Step4 )
                    val.Node = eventGroup.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = eventGroup.ItemKind;
            }
            else
            {
                // Step1 is left out of every write block in this method, so identifiers can be
                // read but never assigned through it.
                if ( mode == AccessMode.Step0 )
                    eventGroup.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    eventGroup.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    eventGroup.ImageIndex = val.Order;
                else if ( mode == AccessMode.Step4 )
                    eventGroup.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    eventGroup.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.CCFMODELGROUP )
        {
            // Step3 is kept in Version for common cause model groups.
            ProjectItem ccfGroup = GetCcfModelGroup( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = ccfGroup.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = ccfGroup.Uid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = ccfGroup.Notes;
                else if ( mode == AccessMode.Step3 )
                    val.Order = ccfGroup.Version;
                else if ( mode == AccessMode.Step4 )
                    val.Node = ccfGroup.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = ccfGroup.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    ccfGroup.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    ccfGroup.Notes = val.Name;
                else if ( mode == AccessMode.Step3 )
                    ccfGroup.Version = val.Order;
                else if ( mode == AccessMode.Step4 )
                    ccfGroup.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    ccfGroup.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.CCFMODEL )
        {
            // Step3 is kept in SortOrder for common cause models, and Step4 in TreeItem.
            ComponentSpec ccfModel = GetCcfModel( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = ccfModel.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = ccfModel.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = ccfModel.Notes;
                else if ( mode == AccessMode.Step3 )
                    val.Order = ccfModel.SortOrder;
                else if ( mode == AccessMode.Step4 )
                    val.Node = ccfModel.TreeItem;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = ccfModel.ItemState;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    ccfModel.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    ccfModel.Notes = val.Name;
                else if ( mode == AccessMode.Step3 )
                    ccfModel.SortOrder = val.Order;
                else if ( mode == AccessMode.Step4 )
                    ccfModel.TreeItem = val.Node;
                else if ( mode == AccessMode.Step5 )
                    ccfModel.ItemState = val.Kind;
            }
        }
        else if ( objectType == ObjectType.ETCOLUMNHEADER )
        {
            // Event tree column headers have no Step2 or Step4 branch. Reading those modes leaves
            // val unchanged, and writing them does nothing.
            EventSequence columnHeader = GetEtColumnHeader( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = columnHeader.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = columnHeader.Identifier;
                else if ( mode == AccessMode.Step3 )
                    val.Order = columnHeader.Order;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = columnHeader.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    columnHeader.Name = val.Name;
                else if ( mode == AccessMode.Step3 )
                    columnHeader.Order = val.Order;
                else if ( mode == AccessMode.Step5 )
                    columnHeader.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.ETBRANCH )
        {
            // Step3 is kept in Count for event tree branches. Writing Step3 therefore overwrites
            // Count.
            EventNode branch = GetEtBranch( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = branch.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = branch.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = branch.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = branch.Count;
                else if ( mode == AccessMode.Step4 )
                    val.Node = branch.TreeNode;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = branch.ItemKind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    branch.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    branch.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    branch.Count = val.Order;
                else if ( mode == AccessMode.Step4 )
                    branch.TreeNode = val.Node;
                else if ( mode == AccessMode.Step5 )
                    branch.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.CONSEQUENCE )
        {
            // For consequences, Step1 returns Guid and Step2 maps to Title, not to a description
            // field.
            ItemSettings consequence = GetConsequence( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = consequence.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = consequence.Guid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = consequence.Title;
                else if ( mode == AccessMode.Step3 )
                    val.Order = consequence.Count;
                else if ( mode == AccessMode.Step4 )
                    val.Node = consequence.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = consequence.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    consequence.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    consequence.Title = val.Name;
                else if ( mode == AccessMode.Step3 )
                    consequence.Count = val.Order;
                else if ( mode == AccessMode.Step4 )
                    consequence.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    consequence.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.MARKOVMODEL )
        {
            // Step3 is kept in Position for Markov models.
            MarkovModel markovModel = GetMarkovModel( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = markovModel.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = markovModel.Guid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = markovModel.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = markovModel.Position;
                else if ( mode == AccessMode.Step4 )
                    val.Node = markovModel.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = markovModel.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    markovModel.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    markovModel.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    markovModel.Position = val.Order;
                else if ( mode == AccessMode.Step4 )
                    markovModel.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    markovModel.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.MARKOVMODELGROUP )
        {
            // Step3 is kept in Rank for Markov model groups, and Step4 in TreeNode.
            TreeItemData2 markovGroup = GetMarkovModelGroup( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = markovGroup.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = markovGroup.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = markovGroup.Notes;
                else if ( mode == AccessMode.Step3 )
                    val.Order = markovGroup.Rank;
                else if ( mode == AccessMode.Step4 )
                    val.Node = markovGroup.TreeNode;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = markovGroup.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    markovGroup.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    markovGroup.Notes = val.Name;
                else if ( mode == AccessMode.Step3 )
                    markovGroup.Rank = val.Order;
                else if ( mode == AccessMode.Step4 )
                    markovGroup.TreeNode = val.Node;
                else if ( mode == AccessMode.Step5 )
                    markovGroup.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.FAILUREMODEL )
        {
            // Failure models handle the widest range of modes. Step6 copies the bounds, Step7 and
            // Step8 move the primary and secondary values, and Step9 and Step10 report modes that
            // belong to the whole model.
            RuleGroup failureModel = GetFailureModel( id );
            if ( read )
            {
                // Step3 is kept in Priority for failure models.
                if ( mode == AccessMode.Step0 )
                    val.Name = failureModel.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = failureModel.Identifier;
                else if ( mode == AccessMode.Step2 )
                    val.Name = failureModel.Comment;
                else if ( mode == AccessMode.Step3 )
                    val.Order = failureModel.Priority;
                else if ( mode == AccessMode.Step4 )
                    val.Node = failureModel.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = failureModel.Kind;
                else if ( mode == AccessMode.Step6 )
                    val.Details.CopyFrom( failureModel.Bounds );
                else if ( mode == AccessMode.Step7 )
                    val.Amount = failureModel.Settings.PrimaryValue;
                else if ( mode == AccessMode.Step8 )
                    val.Amount = failureModel.Settings.SecondaryValue;
                else if ( mode == AccessMode.Step9 )
                    val.Order = (int)RateUnit;
                else if ( mode == AccessMode.Step10 )
                    val.Order = (int)RateMode;
            }
            else
            {
                // Writes for Step7 and Step8 go into the item's Settings object, which is reached
                // through failureModel and is not replaced here.
                if ( mode == AccessMode.Step0 )
                    failureModel.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    failureModel.Comment = val.Name;
                else if ( mode == AccessMode.Step3 )
                    failureModel.Priority = val.Order;
                else if ( mode == AccessMode.Step4 )
                    failureModel.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    failureModel.Kind = val.Kind;
                else if ( mode == AccessMode.Step6 )
                    failureModel.Bounds.CopyFrom( val.Details );
                else if ( mode == AccessMode.Step7 )
                    failureModel.Settings.PrimaryValue = val.Amount;
                else if ( mode == AccessMode.Step8 )
                    failureModel.Settings.SecondaryValue = val.Amount;
            }
        }
        else if ( objectType == ObjectType.GENERICPARAMETER )
        {
            // Step3 is kept in Decimals for generic parameters, so the ordering slot carries the
            // decimal count for this type.
            ReliabilityParameter parameter = GetGenericParameter( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = parameter.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = parameter.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = parameter.Title;
                else if ( mode == AccessMode.Step3 )
                    val.Order = parameter.Decimals;
                else if ( mode == AccessMode.Step4 )
                    val.Node = parameter.TreeNode;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = parameter.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    parameter.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    parameter.Title = val.Name;
                else if ( mode == AccessMode.Step3 )
                    parameter.Decimals = val.Order;
                else if ( mode == AccessMode.Step4 )
                    parameter.TreeNode = val.Node;
                else if ( mode == AccessMode.Step5 )
                    parameter.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.GENERICDATAGROUP )
        {
            // For generic data groups, Step3 is kept in ImageIndex and Step2 in Note.
            TreeEntry dataGroup = GetGenericDataGroup( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = dataGroup.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = dataGroup.Guid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = dataGroup.Note;
                else if ( mode == AccessMode.Step3 )
                    val.Order = dataGroup.ImageIndex;
                else if ( mode == AccessMode.Step4 )
                    val.Node = dataGroup.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = dataGroup.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    dataGroup.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    dataGroup.Note = val.Name;
                else if ( mode == AccessMode.Step3 )
                    dataGroup.ImageIndex = val.Order;
                else if ( mode == AccessMode.Step4 )
                    dataGroup.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    dataGroup.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.RBDBLOCK )
        {
            // Step3 is kept in Margin for block diagram blocks.
            ComponentRecord rbdBlock = GetRbdBlock( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = rbdBlock.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = rbdBlock.Guid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = rbdBlock.Title;
                else if ( mode == AccessMode.Step3 )
                    val.Order = rbdBlock.Margin;
                else if ( mode == AccessMode.Step4 )
                    val.Node = rbdBlock.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = rbdBlock.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    rbdBlock.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    rbdBlock.Title = val.Name;
                else if ( mode == AccessMode.Step3 )
                    rbdBlock.Margin = val.Order;
                else if ( mode == AccessMode.Step4 )
                    rbdBlock.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    rbdBlock.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.RBDREPEATBLOCK )
        {
            // Repeat blocks, nodes, connections and labels in block diagrams have no description
            // or tree node branch. Only Step0, Step1, Step3 and Step5 are read, and only Step0,
            // Step3 and Step5 are written.
            SeriesItem repeatBlock = GetRbdRepeatBlock( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = repeatBlock.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = repeatBlock.Uid;
                else if ( mode == AccessMode.Step3 )
                    val.Order = repeatBlock.Flags;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = repeatBlock.State;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    repeatBlock.Name = val.Name;
                else if ( mode == AccessMode.Step3 )
                    repeatBlock.Flags = val.Order;
                else if ( mode == AccessMode.Step5 )
                    repeatBlock.State = val.Kind;
            }
        }
        else if ( objectType == ObjectType.RBDNODE )
        {
            // Step3 is kept in Rank for block diagram nodes.
            CurveItem rbdNode = GetRbdNode( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = rbdNode.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = rbdNode.Uid;
                else if ( mode == AccessMode.Step3 )
                    val.Order = rbdNode.Rank;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = rbdNode.State;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    rbdNode.Name = val.Name;
                else if ( mode == AccessMode.Step3 )
                    rbdNode.Rank = val.Order;
                else if ( mode == AccessMode.Step5 )
                    rbdNode.State = val.Kind;
            }
        }
        else if ( objectType == ObjectType.RBDCONNECTION )
        {
            // A Step1 read on a connection returns the Description field in val.Name.
            SectionLayout connection = GetRbdConnection( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = connection.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = connection.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = connection.Priority;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = connection.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    connection.Name = val.Name;
                else if ( mode == AccessMode.Step3 )
                    connection.Priority = val.Order;
                else if ( mode == AccessMode.Step5 )
                    connection.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.RBDLABEL )
        {
            // Step3 is kept in Priority for block diagram labels.
            TextAnnotation rbdLabel = GetRbdLabel( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = rbdLabel.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = rbdLabel.Id;
                else if ( mode == AccessMode.Step3 )
                    val.Order = rbdLabel.Priority;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = rbdLabel.ItemKind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    rbdLabel.Name = val.Name;
                else if ( mode == AccessMode.Step3 )
                    rbdLabel.Priority = val.Order;
                else if ( mode == AccessMode.Step5 )
                    rbdLabel.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.LIBRARYBITMAP )
        {
            // For library bitmaps, Step3 is kept in Sequence and Step2 in Title.
            ImageItem bitmap = GetLibraryBitmap( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = bitmap.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = bitmap.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = bitmap.Title;
                else if ( mode == AccessMode.Step3 )
                    val.Order = bitmap.Sequence;
                else if ( mode == AccessMode.Step4 )
                    val.Node = bitmap.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = bitmap.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    bitmap.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    bitmap.Title = val.Name;
                else if ( mode == AccessMode.Step3 )
                    bitmap.Sequence = val.Order;
                else if ( mode == AccessMode.Step4 )
                    bitmap.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    bitmap.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.LIBRARYBITMAPTYPE )
        {
            // For bitmap types, Step0 maps to FileName, so renaming one writes its file name.
            // Step2 maps to Tag.
            TreeItem bitmapType = GetLibraryBitmapType( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = bitmapType.FileName;
                else if ( mode == AccessMode.Step1 )
                    val.Name = bitmapType.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = bitmapType.Tag;
                else if ( mode == AccessMode.Step3 )
                    val.Order = bitmapType.Order;
                else if ( mode == AccessMode.Step4 )
                    val.Node = bitmapType.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = bitmapType.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    bitmapType.FileName = val.Name;
                else if ( mode == AccessMode.Step2 )
                    bitmapType.Tag = val.Name;
                else if ( mode == AccessMode.Step3 )
                    bitmapType.Order = val.Order;
                else if ( mode == AccessMode.Step4 )
                    bitmapType.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    bitmapType.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.PDBLOCK )
        {
            // Step7 and Step8 for this block type are worked out from other stored values rather
            // than copied from a single field.
            RbdBlock pdBlock = GetPdBlock( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = pdBlock.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = pdBlock.UniqueKey;
                else if ( mode == AccessMode.Step2 )
                    val.Name = pdBlock.Label;
                else if ( mode == AccessMode.Step3 )
                    val.Order = pdBlock.Index;
                else if ( mode == AccessMode.Step4 )
                    val.Node = pdBlock.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = pdBlock.ItemType;
                else if ( mode == AccessMode.Step7 )
                {
                    // Step7 reports Minimum divided by the multiplicity whenever the multiplicity
                    // is above 1. For example, a Minimum of 12 with a multiplicity of 3 gives 4. A
                    // multiplicity of 0 or 1, or a negative one, returns Minimum unchanged, which
                    // also keeps the division away from zero. Step7 is read only for this type.
                    int multiplicity = CodeRegistry.GetIntegerValue( pdBlock, CodeRegistry.ParameterId.Multiplicity );
                    if ( multiplicity > 1 )
                        val.Amount = pdBlock.Minimum / multiplicity;
                    else
                        val.Amount = pdBlock.Minimum;
                }
                else if ( mode == AccessMode.Step8 )
                {
                    // A block that has links reports its stored Bias. Only a block without links
                    // falls back to the unavailability parameter lookup below.
                    if ( pdBlock.Links.Count > 0 )
                    {
                        val.Amount = pdBlock.Bias;
                    }
                    else
                    {
                        // The lookup starts at the block itself and moves up at most two levels
                        // through SourceIndex, to the parent and then the grandparent. It stops as
                        // soon as an entry is selected, or when SourceIndex is -1. A selected
                        // entry further up the chain than the grandparent is never reached.
                        RankedEntry viewpoint = CodeRegistry.FindEntry( pdBlock, CodeRegistry.ParameterId.Unavailability );
                        if ( !viewpoint.IsSelected && pdBlock.SourceIndex != -1 )
                        {
                            // The parent is fetched with the same lookup used for this block, so
                            // SourceIndex is taken to be an id of the same item type.
                            RbdBlock parent = GetPdBlock( pdBlock.SourceIndex );
                            viewpoint = CodeRegistry.FindEntry( parent, CodeRegistry.ParameterId.Unavailability );
                            if ( !viewpoint.IsSelected && parent.SourceIndex != -1 )
                            {
                                RbdBlock grandParent = GetPdBlock( parent.SourceIndex );
                                viewpoint = CodeRegistry.FindEntry( grandParent, CodeRegistry.ParameterId.Unavailability );
                            }
                        }
                        // When no level has a selected entry, val.Amount is not assigned and keeps
                        // the caller's value. Callers should set a default before the call if they
                        // need one.
                        if ( viewpoint.IsSelected )
                            val.Amount = viewpoint.Score;
                    }
                }
                else if ( mode == AccessMode.Step9 )
                    val.Order = (int)RateUnit2;
                else if ( mode == AccessMode.Step10 )
                    val.Order = (int)RateMode2;
            }
            else
            {
                // Step3 is kept in Index for this block type, and Step2 maps to Label.
                if ( mode == AccessMode.Step0 )
                    pdBlock.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    pdBlock.Label = val.Name;
                else if ( mode == AccessMode.Step3 )
                    pdBlock.Index = val.Order;
                else if ( mode == AccessMode.Step4 )
                    pdBlock.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    pdBlock.ItemType = val.Kind;
                else if ( mode == AccessMode.Step8 )
                    CodeRegistry.SetDoubleValue( pdBlock, CodeRegistry.ParameterId.Unavailability, val.Amount );
            }
        }
        else if ( objectType == ObjectType.PDDERATING )
        {
            // For deratings, Step2 maps to Designation and Step3 to Order.
            StressItem derating = GetPdDerating( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = derating.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = derating.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = derating.Designation;
                else if ( mode == AccessMode.Step3 )
                    val.Order = derating.Order;
                else if ( mode == AccessMode.Step4 )
                    val.Node = derating.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = derating.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    derating.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    derating.Designation = val.Name;
                else if ( mode == AccessMode.Step3 )
                    derating.Order = val.Order;
                else if ( mode == AccessMode.Step4 )
                    derating.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    derating.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.PDTASK )
        {
            // Tasks map each mode onto the field of the same meaning: Description for Step2, Order
            // for Step3.
            PdTask task = GetPdTask( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = task.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = task.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = task.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = task.Order;
                else if ( mode == AccessMode.Step4 )
                    val.Node = task.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = task.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    task.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    task.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    task.Order = val.Order;
                else if ( mode == AccessMode.Step4 )
                    task.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    task.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.PDUSERDEFAULT )
        {
            // User defaults carry only a name and a position (Step0 and Step3). All other modes do
            // nothing for them.
            PdUserDefault userDefault = GetPdUserDefault( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = userDefault.Name;
                else if ( mode == AccessMode.Step3 )
                    val.Order = userDefault.Position;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    userDefault.Name = val.Name;
                else if ( mode == AccessMode.Step3 )
                    userDefault.Position = val.Order;
            }
        }
        else if ( objectType == ObjectType.FMBLOCK )
        {
            // For this block type, Step3 is kept in Group, Step6 copies Options, and Step7 moves
            // Baseline. Step9 returns the model-wide mode setting as an int and cannot be written.
            ModelData fmBlock = GetLayer( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = fmBlock.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = fmBlock.Guid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = fmBlock.Title;
                else if ( mode == AccessMode.Step3 )
                    val.Order = fmBlock.Group;
                else if ( mode == AccessMode.Step4 )
                    val.Node = fmBlock.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = fmBlock.Kind;
                else if ( mode == AccessMode.Step6 )
                    val.Details.CopyFrom( fmBlock.Options );
                else if ( mode == AccessMode.Step7 )
                    val.Amount = fmBlock.Baseline;
                else if ( mode == AccessMode.Step9 )
                    val.Order = (int)RateUnit3;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    fmBlock.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    fmBlock.Title = val.Name;
                else if ( mode == AccessMode.Step3 )
                    fmBlock.Group = val.Order;
                else if ( mode == AccessMode.Step4 )
                    fmBlock.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    fmBlock.Kind = val.Kind;
                else if ( mode == AccessMode.Step6 )
                    fmBlock.Options.CopyFrom( val.Details );
                else if ( mode == AccessMode.Step7 )
                    fmBlock.Baseline = val.Amount;
            }
        }
        else if ( objectType == ObjectType.FMMODE )
        {
            // Step7 is read only for modes: Value is returned but never assigned here.
            FmMode fmMode = GetWire( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = fmMode.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = fmMode.Identifier;
                else if ( mode == AccessMode.Step2 )
                    val.Name = fmMode.Label;
                else if ( mode == AccessMode.Step3 )
                    val.Order = fmMode.Position;
                else if ( mode == AccessMode.Step4 )
                    val.Node = fmMode.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = fmMode.Kind;
                else if ( mode == AccessMode.Step7 )
                    val.Amount = fmMode.Value;
                else if ( mode == AccessMode.Step9 )
                    val.Order = (int)RateUnit3;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    fmMode.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    fmMode.Label = val.Name;
                else if ( mode == AccessMode.Step3 )
                    fmMode.Position = val.Order;
                else if ( mode == AccessMode.Step4 )
                    fmMode.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    fmMode.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.FMSEVERITY )
        {
            // For severities, Step1 returns Key and Step4 maps to View.
            ReportNode severity = GetNode( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = severity.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = severity.Key;
                else if ( mode == AccessMode.Step2 )
                    val.Name = severity.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = severity.Index;
                else if ( mode == AccessMode.Step4 )
                    val.Node = severity.View;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = severity.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    severity.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    severity.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    severity.Index = val.Order;
                else if ( mode == AccessMode.Step4 )
                    severity.View = val.Node;
                else if ( mode == AccessMode.Step5 )
                    severity.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.FMAPPORT )
        {
            // For appearance ports, the name slot (Step0) maps to Id and the description slot
            // (Step2) maps to Name. Callers must not assume Step0 gives the field called Name. The
            // identifier read for Step1 is UniqueKey.
            ItemGroup appearancePort = GetPort( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = appearancePort.Id;
                else if ( mode == AccessMode.Step1 )
                    val.Name = appearancePort.UniqueKey;
                else if ( mode == AccessMode.Step2 )
                    val.Name = appearancePort.Name;
                else if ( mode == AccessMode.Step3 )
                    val.Order = appearancePort.Level;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = appearancePort.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    appearancePort.Id = val.Name;
                else if ( mode == AccessMode.Step2 )
                    appearancePort.Name = val.Name;
                else if ( mode == AccessMode.Step3 )
                    appearancePort.Level = val.Order;
                else if ( mode == AccessMode.Step5 )
                    appearancePort.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.FMPHRASE )
        {
            // Phrases map the same way as ports: Step0 to Id, Step1 to UniqueKey, Step2 to Text.
            // There is no tree node branch.
            DescriptionEntry phrase = GetConnection( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = phrase.Id;
                else if ( mode == AccessMode.Step1 )
                    val.Name = phrase.UniqueKey;
                else if ( mode == AccessMode.Step2 )
                    val.Name = phrase.Text;
                else if ( mode == AccessMode.Step3 )
                    val.Order = phrase.Order;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = phrase.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    phrase.Id = val.Name;
                else if ( mode == AccessMode.Step2 )
                    phrase.Text = val.Name;
                else if ( mode == AccessMode.Step3 )
                    phrase.Order = val.Order;
                else if ( mode == AccessMode.Step5 )
                    phrase.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.GATE )
        {
            // Gates have no Step4 branch, and Step3 is kept in Offset.
            LogicGate gate = GetGate( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = gate.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = gate.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = gate.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = gate.Offset;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = gate.ItemKind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    gate.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    gate.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    gate.Offset = val.Order;
                else if ( mode == AccessMode.Step5 )
                    gate.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.PRIMARYEVENT )
        {
            // For primary events, Step1 returns Timestamp as the identifier string, and Step3 is
            // kept in Weight.
            EventData primaryEvent = GetMemory( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = primaryEvent.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = primaryEvent.Timestamp;
                else if ( mode == AccessMode.Step2 )
                    val.Name = primaryEvent.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = primaryEvent.Weight;
                else if ( mode == AccessMode.Step4 )
                    val.Node = primaryEvent.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = primaryEvent.ItemKind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    primaryEvent.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    primaryEvent.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    primaryEvent.Weight = val.Order;
                else if ( mode == AccessMode.Step4 )
                    primaryEvent.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    primaryEvent.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.FTLABEL )
        {
            // Fault tree labels have no tree node branch. Step2 maps to Content and Step3 to
            // Layer.
            Annotation3 ftLabel = GetRegister( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = ftLabel.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = ftLabel.Identifier;
                else if ( mode == AccessMode.Step2 )
                    val.Name = ftLabel.Content;
                else if ( mode == AccessMode.Step3 )
                    val.Order = ftLabel.Layer;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = ftLabel.ItemType;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    ftLabel.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    ftLabel.Content = val.Name;
                else if ( mode == AccessMode.Step3 )
                    ftLabel.Layer = val.Order;
                else if ( mode == AccessMode.Step5 )
                    ftLabel.ItemType = val.Kind;
            }
        }
        else if ( objectType == ObjectType.ETLABEL )
        {
            // Event tree labels are accessed through lower-case fields. Kind is the only property
            // here with an upper-case name.
            Annotation etLabel = GetClock( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = etLabel.name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = etLabel.guid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = etLabel.comment;
                else if ( mode == AccessMode.Step3 )
                    val.Order = etLabel.sortIndex;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = etLabel.itemKind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    etLabel.name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    etLabel.comment = val.Name;
                else if ( mode == AccessMode.Step3 )
                    etLabel.sortIndex = val.Order;
                else if ( mode == AccessMode.Step5 )
                    etLabel.itemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.WEIBULLSET )
        {
            // For Weibull sets, Step0 maps to Title, not to a Name field, and Step4 maps to
            // NavigationNode.
            WeibullAnalysis weibullSet = GetWeibullSet( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = weibullSet.Title;
                else if ( mode == AccessMode.Step1 )
                    val.Name = weibullSet.Identifier;
                else if ( mode == AccessMode.Step2 )
                    val.Name = weibullSet.Notes;
                else if ( mode == AccessMode.Step3 )
                    val.Order = weibullSet.Sequence;
                else if ( mode == AccessMode.Step4 )
                    val.Node = weibullSet.NavigationNode;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = weibullSet.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    weibullSet.Title = val.Name;
                else if ( mode == AccessMode.Step2 )
                    weibullSet.Notes = val.Name;
                else if ( mode == AccessMode.Step3 )
                    weibullSet.Sequence = val.Order;
                else if ( mode == AccessMode.Step4 )
                    weibullSet.NavigationNode = val.Node;
                else if ( mode == AccessMode.Step5 )
                    weibullSet.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.WEIBULLSETTYPE )
        {
            // Weibull set types have no Step2 branch on read, but they do have a Step2 write into
            // description.
            TreeEntry2 weibullSetType = GetWeibullSetType( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = weibullSetType.name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = weibullSetType.guid;
                else if ( mode == AccessMode.Step3 )
                    val.Order = weibullSetType.level;
                else if ( mode == AccessMode.Step4 )
                    val.Node = weibullSetType.node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = weibullSetType.itemKind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    weibullSetType.name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    weibullSetType.description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    weibullSetType.level = val.Order;
                else if ( mode == AccessMode.Step4 )
                    weibullSetType.node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    weibullSetType.itemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.GROWTHSET )
        {
            ReliabilityAnalysis growthSet = GetGrowthSet( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = growthSet.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = growthSet.Identifier;
                else if ( mode == AccessMode.Step2 )
                    val.Name = growthSet.Notes;
                else if ( mode == AccessMode.Step3 )
                    val.Order = growthSet.Order;
                else if ( mode == AccessMode.Step4 )
                    val.Node = growthSet.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = growthSet.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    growthSet.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    growthSet.Notes = val.Name;
                else if ( mode == AccessMode.Step3 )
                    growthSet.Order = val.Order;
                else if ( mode == AccessMode.Step4 )
                    growthSet.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    growthSet.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.GROWTHSETTYPE )
        {
            // For growth set types, Step0 maps to Id and Step1 to UniqueKey. Step2 is handled only
            // on write, where it goes into Text.
            LabelItem growthSetType = GetGrowthSetType( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = growthSetType.Id;
                else if ( mode == AccessMode.Step1 )
                    val.Name = growthSetType.UniqueKey;
                else if ( mode == AccessMode.Step3 )
                    val.Order = growthSetType.Position;
                else if ( mode == AccessMode.Step4 )
                    val.Node = growthSetType.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = growthSetType.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    growthSetType.Id = val.Name;
                else if ( mode == AccessMode.Step2 )
                    growthSetType.Text = val.Name;
                else if ( mode == AccessMode.Step3 )
                    growthSetType.Position = val.Order;
                else if ( mode == AccessMode.Step4 )
                    growthSetType.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    growthSetType.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.ALLOCATIONBLOCK )
        {
            // For allocation blocks, Step3 is kept in SampleCount and Step6 copies Distribution.
            // Step9 returns the model-wide allocation mode and cannot be written.
            EventParameters allocationBlock = GetAllocationBlock( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = allocationBlock.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = allocationBlock.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = allocationBlock.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = allocationBlock.SampleCount;
                else if ( mode == AccessMode.Step4 )
                    val.Node = allocationBlock.TreeNode;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = allocationBlock.ItemKind;
                else if ( mode == AccessMode.Step6 )
                    val.Details.CopyFrom( allocationBlock.Distribution );
                else if ( mode == AccessMode.Step9 )
                    val.Order = (int)RateUnit4;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    allocationBlock.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    allocationBlock.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    allocationBlock.SampleCount = val.Order;
                else if ( mode == AccessMode.Step4 )
                    allocationBlock.TreeNode = val.Node;
                else if ( mode == AccessMode.Step5 )
                    allocationBlock.ItemKind = val.Kind;
                else if ( mode == AccessMode.Step6 )
                    allocationBlock.Distribution.CopyFrom( val.Details );
            }
        }
        else if ( objectType == ObjectType.PSEUDOGATE )
        {
            // The pseudo item types (pseudo gates, events and models, and the block diagram pseudo
            // gates and events) carry only a name (Step0) and an ordering value (Step3). Every
            // other mode does nothing for them.
            EventTreeBranch pseudoGate = GetTerminal( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = pseudoGate.Name;
                else if ( mode == AccessMode.Step3 )
                    val.Order = pseudoGate.Priority;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    pseudoGate.Name = val.Name;
                else if ( mode == AccessMode.Step3 )
                    pseudoGate.Priority = val.Order;
            }
        }
        else if ( objectType == ObjectType.PSEUDOEVENT )
        {
            // Step3 is kept in Count for pseudo events.
            FaultTreeNode pseudoEvent = GetSwitch( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = pseudoEvent.Name;
                else if ( mode == AccessMode.Step3 )
                    val.Order = pseudoEvent.Count;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    pseudoEvent.Name = val.Name;
                else if ( mode == AccessMode.Step3 )
                    pseudoEvent.Count = val.Order;
            }
        }
        else if ( objectType == ObjectType.PSEUDOMODEL )
        {
            // For pseudo models, Step0 maps to Label.
            Channel pseudoModel = GetDisplay( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = pseudoModel.Label;
                else if ( mode == AccessMode.Step3 )
                    val.Order = pseudoModel.Count;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    pseudoModel.Label = val.Name;
                else if ( mode == AccessMode.Step3 )
                    pseudoModel.Count = val.Order;
            }
        }
        else if ( objectType == ObjectType.RBDPSEUDOGATE )
        {
            // For block diagram pseudo gates, Step0 maps to Title and Step3 to Top.
            Block rbdPseudoGate = GetLamp( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = rbdPseudoGate.Title;
                else if ( mode == AccessMode.Step3 )
                    val.Order = rbdPseudoGate.Top;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    rbdPseudoGate.Title = val.Name;
                else if ( mode == AccessMode.Step3 )
                    rbdPseudoGate.Top = val.Order;
            }
        }
        else if ( objectType == ObjectType.RBDPSEUDOEVENT )
        {
            // Step3 is kept in Depth for block diagram pseudo events.
            BlockGroup rbdPseudoEvent = GetButton( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = rbdPseudoEvent.Name;
                else if ( mode == AccessMode.Step3 )
                    val.Order = rbdPseudoEvent.Depth;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    rbdPseudoEvent.Name = val.Name;
                else if ( mode == AccessMode.Step3 )
                    rbdPseudoEvent.Depth = val.Order;
            }
        }
        else if ( objectType == ObjectType.SSADOCUMENTGROUP )
        {
            // For document groups, Step0 maps to Label, Step2 to Note and Step3 to Depth.
            TreeItemRecord documentGroup = GetMarker( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = documentGroup.Label;
                else if ( mode == AccessMode.Step1 )
                    val.Name = documentGroup.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = documentGroup.Note;
                else if ( mode == AccessMode.Step3 )
                    val.Order = documentGroup.Depth;
                else if ( mode == AccessMode.Step4 )
                    val.Node = documentGroup.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = documentGroup.ItemKind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    documentGroup.Label = val.Name;
                else if ( mode == AccessMode.Step2 )
                    documentGroup.Note = val.Name;
                else if ( mode == AccessMode.Step3 )
                    documentGroup.Depth = val.Order;
                else if ( mode == AccessMode.Step4 )
                    documentGroup.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    documentGroup.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSADETECTIONMETHODTYPE )
        {
            // Step3 is kept in Version for detection method types.
            ItemRecord detectionMethodType = GetBus( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = detectionMethodType.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = detectionMethodType.Uid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = detectionMethodType.Notes;
                else if ( mode == AccessMode.Step3 )
                    val.Order = detectionMethodType.Version;
                else if ( mode == AccessMode.Step4 )
                    val.Node = detectionMethodType.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = detectionMethodType.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    detectionMethodType.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    detectionMethodType.Notes = val.Name;
                else if ( mode == AccessMode.Step3 )
                    detectionMethodType.Version = val.Order;
                else if ( mode == AccessMode.Step4 )
                    detectionMethodType.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    detectionMethodType.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAEFFECTTYPE )
        {
            // Effect types map each mode onto the field of the same meaning.
            SsaEffectType effectType = GetSignal( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = effectType.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = effectType.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = effectType.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = effectType.Order;
                else if ( mode == AccessMode.Step4 )
                    val.Node = effectType.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = effectType.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    effectType.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    effectType.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    effectType.Order = val.Order;
                else if ( mode == AccessMode.Step4 )
                    effectType.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    effectType.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAPHRASETYPE )
        {
            // For phrase types, Step0 maps to Label and Step2 to Note.
            TreeItemData phraseType = GetCounter( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = phraseType.Label;
                else if ( mode == AccessMode.Step1 )
                    val.Name = phraseType.Id;
                else if ( mode == AccessMode.Step2 )
                    val.Name = phraseType.Note;
                else if ( mode == AccessMode.Step3 )
                    val.Order = phraseType.Depth;
                else if ( mode == AccessMode.Step4 )
                    val.Node = phraseType.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = phraseType.ItemKind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    phraseType.Label = val.Name;
                else if ( mode == AccessMode.Step2 )
                    phraseType.Note = val.Name;
                else if ( mode == AccessMode.Step3 )
                    phraseType.Depth = val.Order;
                else if ( mode == AccessMode.Step4 )
                    phraseType.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    phraseType.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSADOCUMENT )
        {
            // Step3 is kept in Level for documents.
            FolderItem document = GetCaption( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = document.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = document.Uid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = document.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = document.Level;
                else if ( mode == AccessMode.Step4 )
                    val.Node = document.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = document.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    document.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    document.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    document.Level = val.Order;
                else if ( mode == AccessMode.Step4 )
                    document.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    document.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSADETECTIONMETHOD )
        {
            // For detection methods, Step1 returns UniqueId and Step4 maps to TreeNode.
            ProjectTreeItem detectionMethod = GetPin( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = detectionMethod.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = detectionMethod.UniqueId;
                else if ( mode == AccessMode.Step2 )
                    val.Name = detectionMethod.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = detectionMethod.Level;
                else if ( mode == AccessMode.Step4 )
                    val.Node = detectionMethod.TreeNode;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = detectionMethod.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    detectionMethod.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    detectionMethod.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    detectionMethod.Level = val.Order;
                else if ( mode == AccessMode.Step4 )
                    detectionMethod.TreeNode = val.Node;
                else if ( mode == AccessMode.Step5 )
                    detectionMethod.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAEFFECT )
        {
            // Step3 is kept in Rank for effects.
            IntervalItem effect = GetProbe( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = effect.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = effect.Uid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = effect.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = effect.Rank;
                else if ( mode == AccessMode.Step4 )
                    val.Node = effect.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = effect.State;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    effect.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    effect.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    effect.Rank = val.Order;
                else if ( mode == AccessMode.Step4 )
                    effect.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    effect.State = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSACLASSIFICATION )
        {
            // For classifications, Step3 is kept in Version. Step9 returns the model-wide mode
            // setting as an int and is read only.
            CacheEntry classification = GetSheet( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = classification.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = classification.Uid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = classification.Notes;
                else if ( mode == AccessMode.Step3 )
                    val.Order = classification.Version;
                else if ( mode == AccessMode.Step4 )
                    val.Node = classification.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = classification.Kind;
                else if ( mode == AccessMode.Step9 )
                    val.Order = (int)RateUnit5;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    classification.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    classification.Notes = val.Name;
                else if ( mode == AccessMode.Step3 )
                    classification.Version = val.Order;
                else if ( mode == AccessMode.Step4 )
                    classification.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    classification.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAENVIRONMENT )
        {
            // Step3 is kept in Rank for environments.
            ScalarItem environment = GetSource( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = environment.Name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = environment.Uid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = environment.Description;
                else if ( mode == AccessMode.Step3 )
                    val.Order = environment.Rank;
                else if ( mode == AccessMode.Step4 )
                    val.Node = environment.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = environment.State;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    environment.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    environment.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    environment.Rank = val.Order;
                else if ( mode == AccessMode.Step4 )
                    environment.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    environment.State = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAFAILURE )
        {
            // For failures, Step0 maps to Label and Step6 copies Attributes. Step9 returns the
            // same model-wide setting as for classifications.
            EventNode2 failure = GetModule( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = failure.Label;
                else if ( mode == AccessMode.Step1 )
                    val.Name = failure.Identifier;
                else if ( mode == AccessMode.Step2 )
                    val.Name = failure.Comment;
                else if ( mode == AccessMode.Step3 )
                    val.Order = failure.Level;
                else if ( mode == AccessMode.Step4 )
                    val.Node = failure.TreeNode;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = failure.Kind;
                else if ( mode == AccessMode.Step6 )
                    val.Details.CopyFrom( failure.Attributes );
                else if ( mode == AccessMode.Step9 )
                    val.Order = (int)RateUnit5;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    failure.Label = val.Name;
                else if ( mode == AccessMode.Step2 )
                    failure.Comment = val.Name;
                else if ( mode == AccessMode.Step3 )
                    failure.Level = val.Order;
                else if ( mode == AccessMode.Step4 )
                    failure.TreeNode = val.Node;
                else if ( mode == AccessMode.Step5 )
                    failure.Kind = val.Kind;
                else if ( mode == AccessMode.Step6 )
                    failure.Attributes.CopyFrom( val.Details );
            }
        }
        else if ( objectType == ObjectType.SSAFUNCTION )
        {
            // For functions, Step0 maps to ModelName and Step1 returns CreatedDate as the
            // identifier string. Step4 maps to TreeNodeView.
            ModelNodeData function = GetInput( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = function.ModelName;
                else if ( mode == AccessMode.Step1 )
                    val.Name = function.CreatedDate;
                else if ( mode == AccessMode.Step2 )
                    val.Name = function.Comment;
                else if ( mode == AccessMode.Step3 )
                    val.Order = function.SortOrder;
                else if ( mode == AccessMode.Step4 )
                    val.Node = function.TreeNodeView;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = function.Kind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    function.ModelName = val.Name;
                else if ( mode == AccessMode.Step2 )
                    function.Comment = val.Name;
                else if ( mode == AccessMode.Step3 )
                    function.SortOrder = val.Order;
                else if ( mode == AccessMode.Step4 )
                    function.TreeNodeView = val.Node;
                else if ( mode == AccessMode.Step5 )
                    function.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAPHASE )
        {
            // Phases are accessed through lower-case fields. Step2 maps to text and Step3 to
            // index.
            ReportItem phase = GetOutput( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = phase.name;
                else if ( mode == AccessMode.Step1 )
                    val.Name = phase.guid;
                else if ( mode == AccessMode.Step2 )
                    val.Name = phase.text;
                else if ( mode == AccessMode.Step3 )
                    val.Order = phase.index;
                else if ( mode == AccessMode.Step4 )
                    val.Node = phase.node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = phase.itemKind;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    phase.name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    phase.text = val.Name;
                else if ( mode == AccessMode.Step3 )
                    phase.index = val.Order;
                else if ( mode == AccessMode.Step4 )
                    phase.node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    phase.itemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAPHRASE )
        {
            // The Step2 test comes before the Step1 test here. The modes exclude each other, so
            // the order does not change the result.
            NodeData ssaPhrase = GetTimer( id );
            if ( read )
            {
                if ( mode == AccessMode.Step0 )
                    val.Name = ssaPhrase.Name;
                else if ( mode == AccessMode.Step2 )
                    val.Name = ssaPhrase.Description;
                else if ( mode == AccessMode.Step1 )
                    val.Name = ssaPhrase.Uid;
                else if ( mode == AccessMode.Step3 )
                    val.Order = ssaPhrase.Level;
                else if ( mode == AccessMode.Step4 )
                    val.Node = ssaPhrase.Node;
                else if ( mode == AccessMode.Step5 )
                    val.Kind = ssaPhrase.State;
            }
            else
            {
                if ( mode == AccessMode.Step0 )
                    ssaPhrase.Name = val.Name;
                else if ( mode == AccessMode.Step2 )
                    ssaPhrase.Description = val.Name;
                else if ( mode == AccessMode.Step3 )
                    ssaPhrase.Level = val.Order;
                else if ( mode == AccessMode.Step4 )
                    ssaPhrase.Node = val.Node;
                else if ( mode == AccessMode.Step5 )
                    ssaPhrase.State = val.Kind;
            }
        }
    }
}
