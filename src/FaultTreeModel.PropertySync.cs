internal partial class FaultTreeModel
{
    /// <summary>
    /// Reads or writes one shared property of one project item, chosen by objectType and id. The
    /// mode picks the property and read picks the direction. Across the item types the modes map
    /// the same way: Label is the display name; Identifier is the identifier, and it is only ever read;
    /// Text is the description text; IntValue is an integer ordering or rank value; Node is the tree
    /// node; ItemState is the kind. ValueSet to RateMode are used only by the few types that handle them.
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
            // Returning here also skips the item lookup, so a caller cannot tell from val whether
            // an item exists. For example, a Label read for a gate with id -1 hands back val.Name
            // exactly as it was passed in.
            return;
        }

        // The project is the model's own header, not an item from a collection, so its values come
        // from members of this class and no lookup by id is made.
        if ( objectType == ObjectType.PROJECT )
        {
            // Both directions work on the model's own Title, Comment, Project and ItemNode
            // members, so a write here changes the open model's header at once. IntValue,
            // ItemState and the numeric and rate modes have no project branch and leave both val
            // and the header untouched.
            if ( read )
            {
                // Label maps to the project title, and Text maps to the project comment.
                if ( mode == AccessMode.Label )
                    val.Name = Title;
                else if ( mode == AccessMode.Identifier )
                {
                    // When Project is null, val.Name is left untouched rather than cleared. A
                    // caller that reuses val can therefore see a name left over from an earlier
                    // call.
                    if ( Project != null )
                        val.Name = Project.ID.ToString();
                }
                else if ( mode == AccessMode.Text )
                    val.Name = Comment;
                else if ( mode == AccessMode.Node )
                    val.Node = ItemNode;
            }
            else
            {
                // The project identifier has no write branch here, so writing Identifier is silently
                // ignored.
                if ( mode == AccessMode.Label )
                    Title = val.Name;
                else if ( mode == AccessMode.Text )
                    Comment = val.Name;
                else if ( mode == AccessMode.Node )
                    ItemNode = val.Node;
            }
        }
        else if ( objectType == ObjectType.PRIMARYEVENTGROUP )
        {
            // The group is looked up once, and the same instance is read or written for the chosen
            // mode. Writes change the live item directly; no copy is made here.
            TreeItem2 eventGroup = GetPrimaryEventGroup( id );
            // A read sets one field of val and no other. Label, Identifier and Text fill Name,
            // IntValue fills Order, Node fills Node, and ItemState fills Kind. ValueSet, Number,
            // SecondaryNumber, RateUnit and RateMode have no branch for this type.
            if ( read )
            {
                // The IntValue read and write both go through ImageIndex, so the ordering value and
                // the image index are one stored number for this type.
                if ( mode == AccessMode.Label )
                    val.Name = eventGroup.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = eventGroup.Identifier;
                else if ( mode == AccessMode.Text )
                    val.Name = eventGroup.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = eventGroup.ImageIndex;
                else if ( mode == AccessMode.Node )
                    val.Node = eventGroup.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = eventGroup.ItemKind;
            }
            else
            {
                // Identifier is left out of every write block in this method, so identifiers can be
                // read but never assigned through it.
                if ( mode == AccessMode.Label )
                    eventGroup.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    eventGroup.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    eventGroup.ImageIndex = val.Order;
                else if ( mode == AccessMode.Node )
                    eventGroup.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    eventGroup.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.CCFMODELGROUP )
        {
            // IntValue is kept in Version for common cause model groups.
            ProjectItem ccfGroup = GetCcfModelGroup( id );
            // Label, Identifier and Text all land in val.Name. The caller must keep track of the
            // mode it asked for, because the string alone cannot show whether it came from Name,
            // Uid or Notes.
            if ( read )
            {
                // The tests exclude one another, so each call makes at most one assignment. For
                // example, an IntValue read copies Version into val.Order and leaves val.Name,
                // val.Node and val.Kind as the caller left them.
                if ( mode == AccessMode.Label )
                    val.Name = ccfGroup.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = ccfGroup.Uid;
                else if ( mode == AccessMode.Text )
                    val.Name = ccfGroup.Notes;
                else if ( mode == AccessMode.IntValue )
                    val.Order = ccfGroup.Version;
                else if ( mode == AccessMode.Node )
                    val.Node = ccfGroup.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = ccfGroup.Kind;
            }
            else
            {
                // A write takes its value from the same val field that the matching read fills, so
                // a value read with one mode can be written back with that mode. The targets are
                // Name, Notes, Version, Node and Kind; Identifier and the numeric modes fall
                // through.
                if ( mode == AccessMode.Label )
                    ccfGroup.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    ccfGroup.Notes = val.Name;
                else if ( mode == AccessMode.IntValue )
                    ccfGroup.Version = val.Order;
                else if ( mode == AccessMode.Node )
                    ccfGroup.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    ccfGroup.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.CCFMODEL )
        {
            // IntValue is kept in SortOrder for common cause models, and Node in TreeItem.
            ComponentSpec ccfModel = GetCcfModel( id );
            // The model is fetched before the direction is tested, so the lookup still runs when
            // the mode has no branch here, for example RateUnit.
            if ( read )
            {
                // Identifier comes from Id, Text from Notes, and ItemState from ItemState, each
                // copied into val as it stands.
                if ( mode == AccessMode.Label )
                    val.Name = ccfModel.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = ccfModel.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = ccfModel.Notes;
                else if ( mode == AccessMode.IntValue )
                    val.Order = ccfModel.SortOrder;
                else if ( mode == AccessMode.Node )
                    val.Node = ccfModel.TreeItem;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = ccfModel.ItemState;
            }
            else
            {
                // Writes go to Name, Notes, SortOrder, TreeItem and ItemState on the instance just
                // fetched. Identifier, ValueSet and the numeric modes pass every test and change
                // nothing.
                if ( mode == AccessMode.Label )
                    ccfModel.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    ccfModel.Notes = val.Name;
                else if ( mode == AccessMode.IntValue )
                    ccfModel.SortOrder = val.Order;
                else if ( mode == AccessMode.Node )
                    ccfModel.TreeItem = val.Node;
                else if ( mode == AccessMode.ItemState )
                    ccfModel.ItemState = val.Kind;
            }
        }
        else if ( objectType == ObjectType.ETCOLUMNHEADER )
        {
            // Event tree column headers have no Text or Node branch. Reading those modes leaves
            // val unchanged, and writing them does nothing.
            EventSequence columnHeader = GetEtColumnHeader( id );
            // Only four modes are read for a column header: Label from Name, Identifier from
            // Identifier, IntValue from Order, and ItemState from Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = columnHeader.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = columnHeader.Identifier;
                else if ( mode == AccessMode.IntValue )
                    val.Order = columnHeader.Order;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = columnHeader.Kind;
            }
            else
            {
                // Three modes are written: Label, IntValue and ItemState. Together with the read
                // list, this makes Identifier the only mode that is read but never written for
                // this type.
                if ( mode == AccessMode.Label )
                    columnHeader.Name = val.Name;
                else if ( mode == AccessMode.IntValue )
                    columnHeader.Order = val.Order;
                else if ( mode == AccessMode.ItemState )
                    columnHeader.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.ETBRANCH )
        {
            // IntValue is kept in Count for event tree branches. Writing IntValue therefore overwrites
            // Count.
            EventNode branch = GetEtBranch( id );
            // Identifier comes from Id, Node from TreeNode, and ItemState from ItemKind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = branch.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = branch.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = branch.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = branch.Count;
                else if ( mode == AccessMode.Node )
                    val.Node = branch.TreeNode;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = branch.ItemKind;
            }
            else
            {
                // Write targets mirror the read sources: Name, Description, Count, TreeNode and
                // ItemKind. For example, an IntValue write with val.Order of 5 stores 5 in Count,
                // and a later IntValue read takes its value from Count.
                if ( mode == AccessMode.Label )
                    branch.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    branch.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    branch.Count = val.Order;
                else if ( mode == AccessMode.Node )
                    branch.TreeNode = val.Node;
                else if ( mode == AccessMode.ItemState )
                    branch.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.CONSEQUENCE )
        {
            // For consequences, Identifier returns Guid and Text maps to Title, not to a description
            // field.
            ItemSettings consequence = GetConsequence( id );
            // For consequences, IntValue is kept in Count, Node in Node, and ItemState in Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = consequence.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = consequence.Guid;
                else if ( mode == AccessMode.Text )
                    val.Name = consequence.Title;
                else if ( mode == AccessMode.IntValue )
                    val.Order = consequence.Count;
                else if ( mode == AccessMode.Node )
                    val.Node = consequence.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = consequence.Kind;
            }
            else
            {
                // Text writes go into Title, matching the read. Identifier has no write branch, so
                // the consequence's Guid is not changed by any path of this method.
                if ( mode == AccessMode.Label )
                    consequence.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    consequence.Title = val.Name;
                else if ( mode == AccessMode.IntValue )
                    consequence.Count = val.Order;
                else if ( mode == AccessMode.Node )
                    consequence.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    consequence.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.MARKOVMODEL )
        {
            // IntValue is kept in Position for Markov models.
            MarkovModel markovModel = GetMarkovModel( id );
            // Identifier comes from Guid, Text from Description, Node from Node, and ItemState
            // from Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = markovModel.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = markovModel.Guid;
                else if ( mode == AccessMode.Text )
                    val.Name = markovModel.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = markovModel.Position;
                else if ( mode == AccessMode.Node )
                    val.Node = markovModel.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = markovModel.Kind;
            }
            else
            {
                // Writes go to Name, Description, Position, Node and Kind. Any other mode leaves
                // the Markov model as it was.
                if ( mode == AccessMode.Label )
                    markovModel.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    markovModel.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    markovModel.Position = val.Order;
                else if ( mode == AccessMode.Node )
                    markovModel.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    markovModel.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.MARKOVMODELGROUP )
        {
            // IntValue is kept in Rank for Markov model groups, and Node in TreeNode.
            TreeItemData2 markovGroup = GetMarkovModelGroup( id );
            // Identifier comes from Id and Text from Notes, while val.Order receives Rank.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = markovGroup.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = markovGroup.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = markovGroup.Notes;
                else if ( mode == AccessMode.IntValue )
                    val.Order = markovGroup.Rank;
                else if ( mode == AccessMode.Node )
                    val.Node = markovGroup.TreeNode;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = markovGroup.Kind;
            }
            else
            {
                // The write targets are Name, Notes, Rank, TreeNode and Kind, tested in the same
                // order as the reads.
                if ( mode == AccessMode.Label )
                    markovGroup.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    markovGroup.Notes = val.Name;
                else if ( mode == AccessMode.IntValue )
                    markovGroup.Rank = val.Order;
                else if ( mode == AccessMode.Node )
                    markovGroup.TreeNode = val.Node;
                else if ( mode == AccessMode.ItemState )
                    markovGroup.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.FAILUREMODEL )
        {
            // Failure models handle the widest range of modes. ValueSet copies the bounds, Number and
            // SecondaryNumber move the primary and secondary values, and RateUnit and RateMode report modes that
            // belong to the whole model.
            RuleGroup failureModel = GetFailureModel( id );
            // Reads fill different parts of val depending on the mode: Name, Order, Node, Kind,
            // the Details object, or Amount. RateUnit and RateMode both fill val.Order from the
            // model's own RateUnit and RateMode members, not from the item, so every failure model
            // id other than -1 gives the same two values. ValueSet calls CopyFrom on val.Details
            // with Bounds, so val.Details keeps its own reference.
            if ( read )
            {
                // IntValue is kept in Priority for failure models.
                if ( mode == AccessMode.Label )
                    val.Name = failureModel.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = failureModel.Identifier;
                else if ( mode == AccessMode.Text )
                    val.Name = failureModel.Comment;
                else if ( mode == AccessMode.IntValue )
                    val.Order = failureModel.Priority;
                else if ( mode == AccessMode.Node )
                    val.Node = failureModel.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = failureModel.Kind;
                else if ( mode == AccessMode.ValueSet )
                    val.Details.CopyFrom( failureModel.Bounds );
                else if ( mode == AccessMode.Number )
                    val.Amount = failureModel.Settings.PrimaryValue;
                else if ( mode == AccessMode.SecondaryNumber )
                    val.Amount = failureModel.Settings.SecondaryValue;
                else if ( mode == AccessMode.RateUnit )
                    val.Order = (int)RateUnit;
                else if ( mode == AccessMode.RateMode )
                    val.Order = (int)RateMode;
            }
            else
            {
                // Writes for Number and SecondaryNumber go into the item's Settings object, which is reached
                // through failureModel and is not replaced here.
                if ( mode == AccessMode.Label )
                    failureModel.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    failureModel.Comment = val.Name;
                else if ( mode == AccessMode.IntValue )
                    failureModel.Priority = val.Order;
                else if ( mode == AccessMode.Node )
                    failureModel.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    failureModel.Kind = val.Kind;
                else if ( mode == AccessMode.ValueSet )
                    failureModel.Bounds.CopyFrom( val.Details );
                else if ( mode == AccessMode.Number )
                    failureModel.Settings.PrimaryValue = val.Amount;
                else if ( mode == AccessMode.SecondaryNumber )
                    failureModel.Settings.SecondaryValue = val.Amount;
            }
        }
        else if ( objectType == ObjectType.GENERICPARAMETER )
        {
            // IntValue is kept in Decimals for generic parameters, so the ordering slot carries the
            // decimal count for this type.
            ReliabilityParameter parameter = GetGenericParameter( id );
            // Identifier comes from Id, Text from Title, Node from TreeNode, and ItemState from
            // Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = parameter.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = parameter.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = parameter.Title;
                else if ( mode == AccessMode.IntValue )
                    val.Order = parameter.Decimals;
                else if ( mode == AccessMode.Node )
                    val.Node = parameter.TreeNode;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = parameter.Kind;
            }
            else
            {
                // Writes go to Name, Title, Decimals, TreeNode and Kind. For example, an IntValue
                // write with val.Order of 3 stores 3 in Decimals, so the ordering slot and the
                // decimal count cannot hold different numbers.
                if ( mode == AccessMode.Label )
                    parameter.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    parameter.Title = val.Name;
                else if ( mode == AccessMode.IntValue )
                    parameter.Decimals = val.Order;
                else if ( mode == AccessMode.Node )
                    parameter.TreeNode = val.Node;
                else if ( mode == AccessMode.ItemState )
                    parameter.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.GENERICDATAGROUP )
        {
            // For generic data groups, IntValue is kept in ImageIndex and Text in Note.
            TreeEntry dataGroup = GetGenericDataGroup( id );
            // Identifier comes from Guid, while Node and ItemState come from Node and Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = dataGroup.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = dataGroup.Guid;
                else if ( mode == AccessMode.Text )
                    val.Name = dataGroup.Note;
                else if ( mode == AccessMode.IntValue )
                    val.Order = dataGroup.ImageIndex;
                else if ( mode == AccessMode.Node )
                    val.Node = dataGroup.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = dataGroup.Kind;
            }
            else
            {
                // Writes mirror the reads: Name, Note, ImageIndex, Node and Kind. Guid has no
                // write branch.
                if ( mode == AccessMode.Label )
                    dataGroup.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    dataGroup.Note = val.Name;
                else if ( mode == AccessMode.IntValue )
                    dataGroup.ImageIndex = val.Order;
                else if ( mode == AccessMode.Node )
                    dataGroup.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    dataGroup.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.RBDBLOCK )
        {
            // IntValue is kept in Margin for block diagram blocks.
            ComponentRecord rbdBlock = GetRbdBlock( id );
            // Identifier comes from Guid and Text from Title, while Node and ItemState come from
            // Node and Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = rbdBlock.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = rbdBlock.Guid;
                else if ( mode == AccessMode.Text )
                    val.Name = rbdBlock.Title;
                else if ( mode == AccessMode.IntValue )
                    val.Order = rbdBlock.Margin;
                else if ( mode == AccessMode.Node )
                    val.Node = rbdBlock.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = rbdBlock.Kind;
            }
            else
            {
                // Write targets are Name, Title, Margin, Node and Kind. An IntValue write copies
                // val.Order into Margin unchanged.
                if ( mode == AccessMode.Label )
                    rbdBlock.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    rbdBlock.Title = val.Name;
                else if ( mode == AccessMode.IntValue )
                    rbdBlock.Margin = val.Order;
                else if ( mode == AccessMode.Node )
                    rbdBlock.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    rbdBlock.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.RBDREPEATBLOCK )
        {
            // Repeat blocks, nodes, connections and labels in block diagrams have no description
            // or tree node branch. Only Label, Identifier, IntValue and ItemState are read, and only Label,
            // IntValue and ItemState are written.
            SeriesItem repeatBlock = GetRbdRepeatBlock( id );
            // Identifier comes from Uid, IntValue from Flags, and ItemState from State.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = repeatBlock.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = repeatBlock.Uid;
                else if ( mode == AccessMode.IntValue )
                    val.Order = repeatBlock.Flags;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = repeatBlock.State;
            }
            else
            {
                // Writes go to Name, Flags and State. An IntValue write copies val.Order into
                // Flags as it is, so a value of 0 clears Flags to 0.
                if ( mode == AccessMode.Label )
                    repeatBlock.Name = val.Name;
                else if ( mode == AccessMode.IntValue )
                    repeatBlock.Flags = val.Order;
                else if ( mode == AccessMode.ItemState )
                    repeatBlock.State = val.Kind;
            }
        }
        else if ( objectType == ObjectType.RBDNODE )
        {
            // IntValue is kept in Rank for block diagram nodes.
            CurveItem rbdNode = GetRbdNode( id );
            // As with repeat blocks, a node is read only for Label, Identifier, IntValue and
            // ItemState. Identifier comes from Uid and ItemState from State.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = rbdNode.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = rbdNode.Uid;
                else if ( mode == AccessMode.IntValue )
                    val.Order = rbdNode.Rank;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = rbdNode.State;
            }
            else
            {
                // Writes go to Name, Rank and State. Text and Node writes have no branch for
                // nodes.
                if ( mode == AccessMode.Label )
                    rbdNode.Name = val.Name;
                else if ( mode == AccessMode.IntValue )
                    rbdNode.Rank = val.Order;
                else if ( mode == AccessMode.ItemState )
                    rbdNode.State = val.Kind;
            }
        }
        else if ( objectType == ObjectType.RBDCONNECTION )
        {
            // An Identifier read on a connection returns the Description field in val.Name.
            SectionLayout connection = GetRbdConnection( id );
            // IntValue comes from Priority and ItemState from Kind. Because there is no Text read
            // here, an Identifier read is the only way to get Description back.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = connection.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = connection.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = connection.Priority;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = connection.Kind;
            }
            else
            {
                // Writes go to Name, Priority and Kind. Neither Identifier nor Text has a write
                // branch, so this method does not set a connection's Description.
                if ( mode == AccessMode.Label )
                    connection.Name = val.Name;
                else if ( mode == AccessMode.IntValue )
                    connection.Priority = val.Order;
                else if ( mode == AccessMode.ItemState )
                    connection.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.RBDLABEL )
        {
            // IntValue is kept in Priority for block diagram labels.
            TextAnnotation rbdLabel = GetRbdLabel( id );
            // Identifier comes from Id and ItemState from ItemKind. Text and Node are not read for
            // labels.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = rbdLabel.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = rbdLabel.Id;
                else if ( mode == AccessMode.IntValue )
                    val.Order = rbdLabel.Priority;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = rbdLabel.ItemKind;
            }
            else
            {
                // Writes go to Name, Priority and ItemKind only.
                if ( mode == AccessMode.Label )
                    rbdLabel.Name = val.Name;
                else if ( mode == AccessMode.IntValue )
                    rbdLabel.Priority = val.Order;
                else if ( mode == AccessMode.ItemState )
                    rbdLabel.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.LIBRARYBITMAP )
        {
            // For library bitmaps, IntValue is kept in Sequence and Text in Title.
            ImageItem bitmap = GetLibraryBitmap( id );
            // Identifier comes from Id, while Node and ItemState come from Node and Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = bitmap.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = bitmap.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = bitmap.Title;
                else if ( mode == AccessMode.IntValue )
                    val.Order = bitmap.Sequence;
                else if ( mode == AccessMode.Node )
                    val.Node = bitmap.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = bitmap.Kind;
            }
            else
            {
                // Writes go to Name, Title, Sequence, Node and Kind, one for one with the read
                // sources.
                if ( mode == AccessMode.Label )
                    bitmap.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    bitmap.Title = val.Name;
                else if ( mode == AccessMode.IntValue )
                    bitmap.Sequence = val.Order;
                else if ( mode == AccessMode.Node )
                    bitmap.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    bitmap.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.LIBRARYBITMAPTYPE )
        {
            // For bitmap types, Label maps to FileName, so renaming one writes its file name.
            // Text maps to Tag.
            TreeItem bitmapType = GetLibraryBitmapType( id );
            // Identifier comes from Id, IntValue from Order, Node from Node, and ItemState from
            // Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = bitmapType.FileName;
                else if ( mode == AccessMode.Identifier )
                    val.Name = bitmapType.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = bitmapType.Tag;
                else if ( mode == AccessMode.IntValue )
                    val.Order = bitmapType.Order;
                else if ( mode == AccessMode.Node )
                    val.Node = bitmapType.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = bitmapType.Kind;
            }
            else
            {
                // A Label write stores val.Name in FileName, the same field a Label read returns.
                // A rename and a later Label read therefore both refer to the file name.
                if ( mode == AccessMode.Label )
                    bitmapType.FileName = val.Name;
                else if ( mode == AccessMode.Text )
                    bitmapType.Tag = val.Name;
                else if ( mode == AccessMode.IntValue )
                    bitmapType.Order = val.Order;
                else if ( mode == AccessMode.Node )
                    bitmapType.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    bitmapType.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.PDBLOCK )
        {
            // Number and SecondaryNumber for this block type are worked out from other stored values rather
            // than copied from a single field.
            RbdBlock pdBlock = GetPdBlock( id );
            // Besides the common modes, a read handles Number, SecondaryNumber, RateUnit and
            // RateMode; ValueSet has no branch. Identifier comes from UniqueKey, Text from Label,
            // IntValue from Index, and ItemState from ItemType.
            if ( read )
            {
                // The numeric modes fill val.Amount and the two rate modes fill val.Order.
                // RateUnit and RateMode come from the model members RateUnit2 and RateMode2, not
                // from the block, yet they still overwrite whatever the caller had in val.Order.
                if ( mode == AccessMode.Label )
                    val.Name = pdBlock.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = pdBlock.UniqueKey;
                else if ( mode == AccessMode.Text )
                    val.Name = pdBlock.Label;
                else if ( mode == AccessMode.IntValue )
                    val.Order = pdBlock.Index;
                else if ( mode == AccessMode.Node )
                    val.Node = pdBlock.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = pdBlock.ItemType;
                else if ( mode == AccessMode.Number )
                {
                    // Number reports Minimum divided by the multiplicity whenever the multiplicity
                    // is above 1. For example, a Minimum of 12 with a multiplicity of 3 gives 4. A
                    // multiplicity of 0 or 1, or a negative one, returns Minimum unchanged, which
                    // also keeps the division away from zero. Number is read only for this type.
                    int multiplicity = CodeRegistry.GetIntegerValue( pdBlock, CodeRegistry.ParameterId.Multiplicity );
                    // The multiplicity is fetched from CodeRegistry using the block and the
                    // Multiplicity parameter id, not read from a block field. Changing it in the
                    // registry therefore changes what Number reports without touching Minimum.
                    if ( multiplicity > 1 )
                        val.Amount = pdBlock.Minimum / multiplicity;
                    else
                        val.Amount = pdBlock.Minimum;
                }
                else if ( mode == AccessMode.SecondaryNumber )
                {
                    // A block that has links reports its stored Bias. Only a block without links
                    // falls back to the unavailability parameter lookup below.
                    if ( pdBlock.Links.Count > 0 )
                    {
                        // Bias is returned with no parent lookup, so a linked block with a Bias of
                        // 0 reports 0 even when a parent has a selected entry. A SecondaryNumber
                        // write goes to the registry's Unavailability value instead, so on a
                        // linked block the value written is not what this read returns.
                        val.Amount = pdBlock.Bias;
                    }
                    else
                    {
                        // The lookup starts at the block itself and moves up at most two levels
                        // through SourceIndex, to the parent and then the grandparent. It stops as
                        // soon as an entry is selected, or when SourceIndex is -1. A selected
                        // entry further up the chain than the grandparent is never reached.
                        RankedEntry viewpoint = CodeRegistry.FindEntry( pdBlock, CodeRegistry.ParameterId.Unavailability );
                        // The parent step runs only when the block's own entry is unselected and
                        // SourceIndex is not -1. A block with SourceIndex -1 and no selected entry
                        // skips both steps and goes straight to the final test.
                        if ( !viewpoint.IsSelected && pdBlock.SourceIndex != -1 )
                        {
                            // The parent is fetched with the same lookup used for this block, so
                            // SourceIndex is taken to be an id of the same item type.
                            RbdBlock parent = GetPdBlock( pdBlock.SourceIndex );
                            // viewpoint is overwritten by the parent's entry, so the block's own
                            // unselected entry plays no further part. The final test reads
                            // whichever entry was fetched last.
                            viewpoint = CodeRegistry.FindEntry( parent, CodeRegistry.ParameterId.Unavailability );
                            // Example: block 7 has SourceIndex 4, and block 4 has SourceIndex 2.
                            // If neither block 7 nor block 4 has a selected entry, block 2 is
                            // looked up next.
                            if ( !viewpoint.IsSelected && parent.SourceIndex != -1 )
                            {
                                // The grandparent is fetched by the parent's SourceIndex through
                                // the same GetPdBlock lookup, so that index must also be an id of
                                // this item type.
                                RbdBlock grandParent = GetPdBlock( parent.SourceIndex );
                                // The grandparent's entry is the last one fetched, and its
                                // IsSelected flag alone decides whether val.Amount is set.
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
                else if ( mode == AccessMode.RateUnit )
                    val.Order = (int)RateUnit2;
                else if ( mode == AccessMode.RateMode )
                    val.Order = (int)RateMode2;
            }
            else
            {
                // IntValue is kept in Index for this block type, and Text maps to Label.
                if ( mode == AccessMode.Label )
                    pdBlock.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    pdBlock.Label = val.Name;
                else if ( mode == AccessMode.IntValue )
                    pdBlock.Index = val.Order;
                else if ( mode == AccessMode.Node )
                    pdBlock.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    pdBlock.ItemType = val.Kind;
                else if ( mode == AccessMode.SecondaryNumber )
                    CodeRegistry.SetDoubleValue( pdBlock, CodeRegistry.ParameterId.Unavailability, val.Amount );
            }
        }
        else if ( objectType == ObjectType.PDDERATING )
        {
            // For deratings, Text maps to Designation and IntValue to Order.
            StressItem derating = GetPdDerating( id );
            // Identifier comes from Id, Node from Node, and ItemState from Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = derating.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = derating.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = derating.Designation;
                else if ( mode == AccessMode.IntValue )
                    val.Order = derating.Order;
                else if ( mode == AccessMode.Node )
                    val.Node = derating.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = derating.Kind;
            }
            else
            {
                // Writes go to Name, Designation, Order, Node and Kind.
                if ( mode == AccessMode.Label )
                    derating.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    derating.Designation = val.Name;
                else if ( mode == AccessMode.IntValue )
                    derating.Order = val.Order;
                else if ( mode == AccessMode.Node )
                    derating.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    derating.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.PDTASK )
        {
            // Tasks map each mode onto the field of the same meaning: Description for Text, Order
            // for IntValue.
            PdTask task = GetPdTask( id );
            // Identifier comes from Id, while Node and ItemState come from Node and Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = task.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = task.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = task.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = task.Order;
                else if ( mode == AccessMode.Node )
                    val.Node = task.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = task.Kind;
            }
            else
            {
                // Writes go to the same fields the reads use, apart from Id: Name, Description,
                // Order, Node and Kind.
                if ( mode == AccessMode.Label )
                    task.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    task.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    task.Order = val.Order;
                else if ( mode == AccessMode.Node )
                    task.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    task.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.PDUSERDEFAULT )
        {
            // User defaults carry only a name and a position (Label and IntValue). All other modes do
            // nothing for them.
            PdUserDefault userDefault = GetPdUserDefault( id );
            // Only Name and Position are read. An Identifier or Text read leaves val.Name
            // unchanged, so a val reused from another item can still hold that item's string.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = userDefault.Name;
                else if ( mode == AccessMode.IntValue )
                    val.Order = userDefault.Position;
            }
            else
            {
                // Writes mirror the reads: Name and Position.
                if ( mode == AccessMode.Label )
                    userDefault.Name = val.Name;
                else if ( mode == AccessMode.IntValue )
                    userDefault.Position = val.Order;
            }
        }
        else if ( objectType == ObjectType.FMBLOCK )
        {
            // For this block type, IntValue is kept in Group, ValueSet copies Options, and Number moves
            // Baseline. RateUnit returns the model-wide mode setting as an int and cannot be written.
            ModelData fmBlock = GetFmBlock( id );
            // Identifier comes from Guid, Text from Title, Node from Node, and ItemState from
            // Kind. RateUnit reads the model member RateUnit3, so its value does not depend on the
            // block id passed in.
            if ( read )
            {
                // ValueSet calls CopyFrom on val.Details with Options, so val.Details keeps its
                // reference. Number fills val.Amount from Baseline.
                if ( mode == AccessMode.Label )
                    val.Name = fmBlock.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = fmBlock.Guid;
                else if ( mode == AccessMode.Text )
                    val.Name = fmBlock.Title;
                else if ( mode == AccessMode.IntValue )
                    val.Order = fmBlock.Group;
                else if ( mode == AccessMode.Node )
                    val.Node = fmBlock.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = fmBlock.Kind;
                else if ( mode == AccessMode.ValueSet )
                    val.Details.CopyFrom( fmBlock.Options );
                else if ( mode == AccessMode.Number )
                    val.Amount = fmBlock.Baseline;
                else if ( mode == AccessMode.RateUnit )
                    val.Order = (int)RateUnit3;
            }
            else
            {
                // A ValueSet write calls CopyFrom on the block's Options with val.Details, so
                // Options keeps its own reference. A Number write sets Baseline directly. RateUnit
                // and SecondaryNumber have no write branch.
                if ( mode == AccessMode.Label )
                    fmBlock.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    fmBlock.Title = val.Name;
                else if ( mode == AccessMode.IntValue )
                    fmBlock.Group = val.Order;
                else if ( mode == AccessMode.Node )
                    fmBlock.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    fmBlock.Kind = val.Kind;
                else if ( mode == AccessMode.ValueSet )
                    fmBlock.Options.CopyFrom( val.Details );
                else if ( mode == AccessMode.Number )
                    fmBlock.Baseline = val.Amount;
            }
        }
        else if ( objectType == ObjectType.FMMODE )
        {
            // Number is read only for modes: Value is returned but never assigned here.
            FmMode fmMode = GetFmMode( id );
            // Identifier comes from Identifier, Text from Label, IntValue from Position, Node from
            // Node, and ItemState from Kind. RateUnit reads the same RateUnit3 member as the block
            // type above, so both types report the same value.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = fmMode.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = fmMode.Identifier;
                else if ( mode == AccessMode.Text )
                    val.Name = fmMode.Label;
                else if ( mode == AccessMode.IntValue )
                    val.Order = fmMode.Position;
                else if ( mode == AccessMode.Node )
                    val.Node = fmMode.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = fmMode.Kind;
                else if ( mode == AccessMode.Number )
                    val.Amount = fmMode.Value;
                else if ( mode == AccessMode.RateUnit )
                    val.Order = (int)RateUnit3;
            }
            else
            {
                // Writes go to Name, Label, Position, Node and Kind. Number and RateUnit writes
                // fall through and change nothing.
                if ( mode == AccessMode.Label )
                    fmMode.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    fmMode.Label = val.Name;
                else if ( mode == AccessMode.IntValue )
                    fmMode.Position = val.Order;
                else if ( mode == AccessMode.Node )
                    fmMode.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    fmMode.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.FMSEVERITY )
        {
            // For severities, Identifier returns Key and Node maps to View.
            ReportNode severity = GetFmSeverity( id );
            // Text comes from Description, IntValue from Index, and ItemState from Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = severity.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = severity.Key;
                else if ( mode == AccessMode.Text )
                    val.Name = severity.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = severity.Index;
                else if ( mode == AccessMode.Node )
                    val.Node = severity.View;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = severity.Kind;
            }
            else
            {
                // A Node write goes into View, the same field a Node read returns, and the other
                // writes go to Name, Description, Index and Kind.
                if ( mode == AccessMode.Label )
                    severity.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    severity.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    severity.Index = val.Order;
                else if ( mode == AccessMode.Node )
                    severity.View = val.Node;
                else if ( mode == AccessMode.ItemState )
                    severity.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.FMAPPORT )
        {
            // For appearance ports, the name slot (Label) maps to Id and the description slot
            // (Text) maps to Name. Callers must not assume Label gives the field called Name. The
            // identifier read for Identifier is UniqueKey.
            ItemGroup appearancePort = GetFmApPort( id );
            // IntValue comes from Level and ItemState from Kind. There is no Node branch in either
            // direction.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = appearancePort.Id;
                else if ( mode == AccessMode.Identifier )
                    val.Name = appearancePort.UniqueKey;
                else if ( mode == AccessMode.Text )
                    val.Name = appearancePort.Name;
                else if ( mode == AccessMode.IntValue )
                    val.Order = appearancePort.Level;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = appearancePort.Kind;
            }
            else
            {
                // A Label write replaces Id and a Text write replaces Name. For example, a Label
                // write with a new string in val.Name changes Id and leaves Name as it was.
                if ( mode == AccessMode.Label )
                    appearancePort.Id = val.Name;
                else if ( mode == AccessMode.Text )
                    appearancePort.Name = val.Name;
                else if ( mode == AccessMode.IntValue )
                    appearancePort.Level = val.Order;
                else if ( mode == AccessMode.ItemState )
                    appearancePort.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.FMPHRASE )
        {
            // Phrases map the same way as ports: Label to Id, Identifier to UniqueKey, Text to Text.
            // There is no tree node branch.
            DescriptionEntry phrase = GetFmPhrase( id );
            // IntValue comes from Order and ItemState from Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = phrase.Id;
                else if ( mode == AccessMode.Identifier )
                    val.Name = phrase.UniqueKey;
                else if ( mode == AccessMode.Text )
                    val.Name = phrase.Text;
                else if ( mode == AccessMode.IntValue )
                    val.Order = phrase.Order;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = phrase.Kind;
            }
            else
            {
                // Writes go to Id, Text, Order and Kind. As with ports, a Label write changes Id,
                // not a field called Name.
                if ( mode == AccessMode.Label )
                    phrase.Id = val.Name;
                else if ( mode == AccessMode.Text )
                    phrase.Text = val.Name;
                else if ( mode == AccessMode.IntValue )
                    phrase.Order = val.Order;
                else if ( mode == AccessMode.ItemState )
                    phrase.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.GATE )
        {
            // Gates have no Node branch, and IntValue is kept in Offset.
            LogicGate gate = GetGate( id );
            // Identifier comes from Id, Text from Description, and ItemState from ItemKind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = gate.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = gate.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = gate.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = gate.Offset;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = gate.ItemKind;
            }
            else
            {
                // Writes go to Name, Description, Offset and ItemKind. A Node write does nothing
                // for gates.
                if ( mode == AccessMode.Label )
                    gate.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    gate.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    gate.Offset = val.Order;
                else if ( mode == AccessMode.ItemState )
                    gate.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.PRIMARYEVENT )
        {
            // For primary events, Identifier returns Timestamp as the identifier string, and IntValue is
            // kept in Weight.
            EventData primaryEvent = GetPrimaryEvent( id );
            // Text comes from Description, Node from Node, and ItemState from ItemKind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = primaryEvent.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = primaryEvent.Timestamp;
                else if ( mode == AccessMode.Text )
                    val.Name = primaryEvent.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = primaryEvent.Weight;
                else if ( mode == AccessMode.Node )
                    val.Node = primaryEvent.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = primaryEvent.ItemKind;
            }
            else
            {
                // Writes go to Name, Description, Weight, Node and ItemKind. Timestamp has no
                // write branch, so it cannot be changed here.
                if ( mode == AccessMode.Label )
                    primaryEvent.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    primaryEvent.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    primaryEvent.Weight = val.Order;
                else if ( mode == AccessMode.Node )
                    primaryEvent.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    primaryEvent.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.FTLABEL )
        {
            // Fault tree labels have no tree node branch. Text maps to Content and IntValue to
            // Layer.
            Annotation3 ftLabel = GetFtLabel( id );
            // Identifier comes from Identifier and ItemState from ItemType.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = ftLabel.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = ftLabel.Identifier;
                else if ( mode == AccessMode.Text )
                    val.Name = ftLabel.Content;
                else if ( mode == AccessMode.IntValue )
                    val.Order = ftLabel.Layer;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = ftLabel.ItemType;
            }
            else
            {
                // Writes go to Name, Content, Layer and ItemType.
                if ( mode == AccessMode.Label )
                    ftLabel.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    ftLabel.Content = val.Name;
                else if ( mode == AccessMode.IntValue )
                    ftLabel.Layer = val.Order;
                else if ( mode == AccessMode.ItemState )
                    ftLabel.ItemType = val.Kind;
            }
        }
        else if ( objectType == ObjectType.ETLABEL )
        {
            // Event tree labels are accessed through lower-case fields. Kind is the only property
            // here with an upper-case name.
            Annotation etLabel = GetEtLabel( id );
            // Label comes from name, Identifier from guid, Text from comment, IntValue from
            // sortIndex, and ItemState from itemKind. There is no Node branch.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = etLabel.name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = etLabel.guid;
                else if ( mode == AccessMode.Text )
                    val.Name = etLabel.comment;
                else if ( mode == AccessMode.IntValue )
                    val.Order = etLabel.sortIndex;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = etLabel.itemKind;
            }
            else
            {
                // Writes go to name, comment, sortIndex and itemKind. guid is not written.
                if ( mode == AccessMode.Label )
                    etLabel.name = val.Name;
                else if ( mode == AccessMode.Text )
                    etLabel.comment = val.Name;
                else if ( mode == AccessMode.IntValue )
                    etLabel.sortIndex = val.Order;
                else if ( mode == AccessMode.ItemState )
                    etLabel.itemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.WEIBULLSET )
        {
            // For Weibull sets, Label maps to Title, not to a Name field, and Node maps to
            // NavigationNode.
            WeibullAnalysis weibullSet = GetWeibullSet( id );
            // Identifier comes from Identifier, Text from Notes, IntValue from Sequence, and
            // ItemState from Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = weibullSet.Title;
                else if ( mode == AccessMode.Identifier )
                    val.Name = weibullSet.Identifier;
                else if ( mode == AccessMode.Text )
                    val.Name = weibullSet.Notes;
                else if ( mode == AccessMode.IntValue )
                    val.Order = weibullSet.Sequence;
                else if ( mode == AccessMode.Node )
                    val.Node = weibullSet.NavigationNode;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = weibullSet.Kind;
            }
            else
            {
                // A Label write replaces Title, matching the read, and a Node write goes into
                // NavigationNode.
                if ( mode == AccessMode.Label )
                    weibullSet.Title = val.Name;
                else if ( mode == AccessMode.Text )
                    weibullSet.Notes = val.Name;
                else if ( mode == AccessMode.IntValue )
                    weibullSet.Sequence = val.Order;
                else if ( mode == AccessMode.Node )
                    weibullSet.NavigationNode = val.Node;
                else if ( mode == AccessMode.ItemState )
                    weibullSet.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.WEIBULLSETTYPE )
        {
            // Weibull set types have no Text branch on read, but they do have a Text write into
            // description.
            TreeEntry2 weibullSetType = GetWeibullSetType( id );
            // Label comes from name, Identifier from guid, IntValue from level, Node from node,
            // and ItemState from itemKind. A Text read leaves val.Name unchanged.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = weibullSetType.name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = weibullSetType.guid;
                else if ( mode == AccessMode.IntValue )
                    val.Order = weibullSetType.level;
                else if ( mode == AccessMode.Node )
                    val.Node = weibullSetType.node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = weibullSetType.itemKind;
            }
            else
            {
                // A Text write stores val.Name in description, but no read returns that field, so
                // the write cannot be confirmed through this method.
                if ( mode == AccessMode.Label )
                    weibullSetType.name = val.Name;
                else if ( mode == AccessMode.Text )
                    weibullSetType.description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    weibullSetType.level = val.Order;
                else if ( mode == AccessMode.Node )
                    weibullSetType.node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    weibullSetType.itemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.GROWTHSET )
        {
            // Growth sets map Label to Name, Identifier to Identifier, Text to Notes, IntValue to
            // Order, Node to Node, and ItemState to Kind.
            ReliabilityAnalysis growthSet = GetGrowthSet( id );
            // As in every branch that looks an item up by id, the fetch comes before the direction
            // is chosen, so the same instance serves both the read and the write paths.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = growthSet.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = growthSet.Identifier;
                else if ( mode == AccessMode.Text )
                    val.Name = growthSet.Notes;
                else if ( mode == AccessMode.IntValue )
                    val.Order = growthSet.Order;
                else if ( mode == AccessMode.Node )
                    val.Node = growthSet.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = growthSet.Kind;
            }
            else
            {
                // Writes go to Name, Notes, Order, Node and Kind. Identifier is not written.
                if ( mode == AccessMode.Label )
                    growthSet.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    growthSet.Notes = val.Name;
                else if ( mode == AccessMode.IntValue )
                    growthSet.Order = val.Order;
                else if ( mode == AccessMode.Node )
                    growthSet.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    growthSet.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.GROWTHSETTYPE )
        {
            // For growth set types, Label maps to Id and Identifier to UniqueKey. Text is handled only
            // on write, where it goes into Text.
            LabelItem growthSetType = GetGrowthSetType( id );
            // IntValue comes from Position, Node from Node, and ItemState from Kind. A Text read
            // has no branch and leaves val.Name as it was.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = growthSetType.Id;
                else if ( mode == AccessMode.Identifier )
                    val.Name = growthSetType.UniqueKey;
                else if ( mode == AccessMode.IntValue )
                    val.Order = growthSetType.Position;
                else if ( mode == AccessMode.Node )
                    val.Node = growthSetType.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = growthSetType.Kind;
            }
            else
            {
                // Writes go to Id, Text, Position, Node and Kind. Because a Label write replaces
                // Id, a rename changes the very field that a Label read returns.
                if ( mode == AccessMode.Label )
                    growthSetType.Id = val.Name;
                else if ( mode == AccessMode.Text )
                    growthSetType.Text = val.Name;
                else if ( mode == AccessMode.IntValue )
                    growthSetType.Position = val.Order;
                else if ( mode == AccessMode.Node )
                    growthSetType.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    growthSetType.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.ALLOCATIONBLOCK )
        {
            // For allocation blocks, IntValue is kept in SampleCount and ValueSet copies Distribution.
            // RateUnit returns the model-wide allocation mode and cannot be written.
            EventParameters allocationBlock = GetAllocationBlock( id );
            // Identifier comes from Id, Text from Description, Node from TreeNode, and ItemState
            // from ItemKind. RateUnit reads the model member RateUnit4 into val.Order, so it is
            // the same member for every allocation block id other than -1.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = allocationBlock.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = allocationBlock.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = allocationBlock.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = allocationBlock.SampleCount;
                else if ( mode == AccessMode.Node )
                    val.Node = allocationBlock.TreeNode;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = allocationBlock.ItemKind;
                else if ( mode == AccessMode.ValueSet )
                    val.Details.CopyFrom( allocationBlock.Distribution );
                else if ( mode == AccessMode.RateUnit )
                    val.Order = (int)RateUnit4;
            }
            else
            {
                // A ValueSet write calls CopyFrom on the block's Distribution with val.Details, so
                // Distribution keeps its own reference. RateUnit, Number and SecondaryNumber have
                // no write branch.
                if ( mode == AccessMode.Label )
                    allocationBlock.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    allocationBlock.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    allocationBlock.SampleCount = val.Order;
                else if ( mode == AccessMode.Node )
                    allocationBlock.TreeNode = val.Node;
                else if ( mode == AccessMode.ItemState )
                    allocationBlock.ItemKind = val.Kind;
                else if ( mode == AccessMode.ValueSet )
                    allocationBlock.Distribution.CopyFrom( val.Details );
            }
        }
        else if ( objectType == ObjectType.PSEUDOGATE )
        {
            // The pseudo item types (pseudo gates, events and models, and the block diagram pseudo
            // gates and events) carry only a name (Label) and an ordering value (IntValue). Every
            // other mode does nothing for them.
            EventTreeBranch pseudoGate = GetPseudoGate( id );
            // IntValue comes from Priority for pseudo gates.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = pseudoGate.Name;
                else if ( mode == AccessMode.IntValue )
                    val.Order = pseudoGate.Priority;
            }
            else
            {
                // Writes go to Name and Priority only.
                if ( mode == AccessMode.Label )
                    pseudoGate.Name = val.Name;
                else if ( mode == AccessMode.IntValue )
                    pseudoGate.Priority = val.Order;
            }
        }
        else if ( objectType == ObjectType.PSEUDOEVENT )
        {
            // IntValue is kept in Count for pseudo events.
            FaultTreeNode pseudoEvent = GetPseudoEvent( id );
            // Reads fill either val.Name from Name or val.Order from Count.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = pseudoEvent.Name;
                else if ( mode == AccessMode.IntValue )
                    val.Order = pseudoEvent.Count;
            }
            else
            {
                // Writes go to Name and Count.
                if ( mode == AccessMode.Label )
                    pseudoEvent.Name = val.Name;
                else if ( mode == AccessMode.IntValue )
                    pseudoEvent.Count = val.Order;
            }
        }
        else if ( objectType == ObjectType.PSEUDOMODEL )
        {
            // For pseudo models, Label maps to Label.
            Channel pseudoModel = GetPseudoModel( id );
            // IntValue comes from Count, as it does for pseudo events.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = pseudoModel.Label;
                else if ( mode == AccessMode.IntValue )
                    val.Order = pseudoModel.Count;
            }
            else
            {
                // Writes go to Label and Count.
                if ( mode == AccessMode.Label )
                    pseudoModel.Label = val.Name;
                else if ( mode == AccessMode.IntValue )
                    pseudoModel.Count = val.Order;
            }
        }
        else if ( objectType == ObjectType.RBDPSEUDOGATE )
        {
            // For block diagram pseudo gates, Label maps to Title and IntValue to Top.
            Block rbdPseudoGate = GetRbdPseudoGate( id );
            // Reads fill either val.Name from Title or val.Order from Top.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = rbdPseudoGate.Title;
                else if ( mode == AccessMode.IntValue )
                    val.Order = rbdPseudoGate.Top;
            }
            else
            {
                // Writes go to Title and Top. For example, an IntValue write with val.Order of 2
                // sets Top to 2.
                if ( mode == AccessMode.Label )
                    rbdPseudoGate.Title = val.Name;
                else if ( mode == AccessMode.IntValue )
                    rbdPseudoGate.Top = val.Order;
            }
        }
        else if ( objectType == ObjectType.RBDPSEUDOEVENT )
        {
            // IntValue is kept in Depth for block diagram pseudo events.
            BlockGroup rbdPseudoEvent = GetRbdPseudoEvent( id );
            // Label comes from Name and IntValue from Depth.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = rbdPseudoEvent.Name;
                else if ( mode == AccessMode.IntValue )
                    val.Order = rbdPseudoEvent.Depth;
            }
            else
            {
                // Writes go to Name and Depth.
                if ( mode == AccessMode.Label )
                    rbdPseudoEvent.Name = val.Name;
                else if ( mode == AccessMode.IntValue )
                    rbdPseudoEvent.Depth = val.Order;
            }
        }
        else if ( objectType == ObjectType.SSADOCUMENTGROUP )
        {
            // For document groups, Label maps to Label, Text to Note and IntValue to Depth.
            TreeItemRecord documentGroup = GetSsaDocumentGroup( id );
            // Identifier comes from Id, Node from Node, and ItemState from ItemKind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = documentGroup.Label;
                else if ( mode == AccessMode.Identifier )
                    val.Name = documentGroup.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = documentGroup.Note;
                else if ( mode == AccessMode.IntValue )
                    val.Order = documentGroup.Depth;
                else if ( mode == AccessMode.Node )
                    val.Node = documentGroup.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = documentGroup.ItemKind;
            }
            else
            {
                // Writes go to Label, Note, Depth, Node and ItemKind.
                if ( mode == AccessMode.Label )
                    documentGroup.Label = val.Name;
                else if ( mode == AccessMode.Text )
                    documentGroup.Note = val.Name;
                else if ( mode == AccessMode.IntValue )
                    documentGroup.Depth = val.Order;
                else if ( mode == AccessMode.Node )
                    documentGroup.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    documentGroup.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSADETECTIONMETHODTYPE )
        {
            // IntValue is kept in Version for detection method types.
            ItemRecord detectionMethodType = GetSsaDetectionMethodType( id );
            // Identifier comes from Uid, Text from Notes, Node from Node, and ItemState from Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = detectionMethodType.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = detectionMethodType.Uid;
                else if ( mode == AccessMode.Text )
                    val.Name = detectionMethodType.Notes;
                else if ( mode == AccessMode.IntValue )
                    val.Order = detectionMethodType.Version;
                else if ( mode == AccessMode.Node )
                    val.Node = detectionMethodType.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = detectionMethodType.Kind;
            }
            else
            {
                // Writes go to Name, Notes, Version, Node and Kind.
                if ( mode == AccessMode.Label )
                    detectionMethodType.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    detectionMethodType.Notes = val.Name;
                else if ( mode == AccessMode.IntValue )
                    detectionMethodType.Version = val.Order;
                else if ( mode == AccessMode.Node )
                    detectionMethodType.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    detectionMethodType.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAEFFECTTYPE )
        {
            // Effect types map each mode onto the field of the same meaning.
            SsaEffectType effectType = GetSsaEffectType( id );
            // Label comes from Name, Identifier from Id, Text from Description, IntValue from
            // Order, Node from Node, and ItemState from Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = effectType.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = effectType.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = effectType.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = effectType.Order;
                else if ( mode == AccessMode.Node )
                    val.Node = effectType.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = effectType.Kind;
            }
            else
            {
                // Writes go to the same fields the reads use, except Id.
                if ( mode == AccessMode.Label )
                    effectType.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    effectType.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    effectType.Order = val.Order;
                else if ( mode == AccessMode.Node )
                    effectType.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    effectType.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAPHRASETYPE )
        {
            // For phrase types, Label maps to Label and Text to Note.
            TreeItemData phraseType = GetSsaPhraseType( id );
            // Identifier comes from Id, IntValue from Depth, Node from Node, and ItemState from
            // ItemKind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = phraseType.Label;
                else if ( mode == AccessMode.Identifier )
                    val.Name = phraseType.Id;
                else if ( mode == AccessMode.Text )
                    val.Name = phraseType.Note;
                else if ( mode == AccessMode.IntValue )
                    val.Order = phraseType.Depth;
                else if ( mode == AccessMode.Node )
                    val.Node = phraseType.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = phraseType.ItemKind;
            }
            else
            {
                // Writes go to Label, Note, Depth, Node and ItemKind.
                if ( mode == AccessMode.Label )
                    phraseType.Label = val.Name;
                else if ( mode == AccessMode.Text )
                    phraseType.Note = val.Name;
                else if ( mode == AccessMode.IntValue )
                    phraseType.Depth = val.Order;
                else if ( mode == AccessMode.Node )
                    phraseType.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    phraseType.ItemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSADOCUMENT )
        {
            // IntValue is kept in Level for documents.
            FolderItem document = GetSsaDocument( id );
            // Identifier comes from Uid, Text from Description, Node from Node, and ItemState from
            // Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = document.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = document.Uid;
                else if ( mode == AccessMode.Text )
                    val.Name = document.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = document.Level;
                else if ( mode == AccessMode.Node )
                    val.Node = document.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = document.Kind;
            }
            else
            {
                // Writes go to Name, Description, Level, Node and Kind.
                if ( mode == AccessMode.Label )
                    document.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    document.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    document.Level = val.Order;
                else if ( mode == AccessMode.Node )
                    document.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    document.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSADETECTIONMETHOD )
        {
            // For detection methods, Identifier returns UniqueId and Node maps to TreeNode.
            ProjectTreeItem detectionMethod = GetSsaDetectionMethod( id );
            // Text comes from Description, IntValue from Level, and ItemState from Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = detectionMethod.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = detectionMethod.UniqueId;
                else if ( mode == AccessMode.Text )
                    val.Name = detectionMethod.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = detectionMethod.Level;
                else if ( mode == AccessMode.Node )
                    val.Node = detectionMethod.TreeNode;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = detectionMethod.Kind;
            }
            else
            {
                // Writes go to Name, Description, Level, TreeNode and Kind.
                if ( mode == AccessMode.Label )
                    detectionMethod.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    detectionMethod.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    detectionMethod.Level = val.Order;
                else if ( mode == AccessMode.Node )
                    detectionMethod.TreeNode = val.Node;
                else if ( mode == AccessMode.ItemState )
                    detectionMethod.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAEFFECT )
        {
            // IntValue is kept in Rank for effects.
            IntervalItem effect = GetSsaEffect( id );
            // Identifier comes from Uid, Text from Description, Node from Node, and ItemState from
            // State.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = effect.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = effect.Uid;
                else if ( mode == AccessMode.Text )
                    val.Name = effect.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = effect.Rank;
                else if ( mode == AccessMode.Node )
                    val.Node = effect.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = effect.State;
            }
            else
            {
                // Writes go to Name, Description, Rank, Node and State.
                if ( mode == AccessMode.Label )
                    effect.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    effect.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    effect.Rank = val.Order;
                else if ( mode == AccessMode.Node )
                    effect.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    effect.State = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSACLASSIFICATION )
        {
            // For classifications, IntValue is kept in Version. RateUnit returns the model-wide mode
            // setting as an int and is read only.
            CacheEntry classification = GetSsaClassification( id );
            // Identifier comes from Uid, Text from Notes, Node from Node, and ItemState from Kind.
            // RateUnit and IntValue both fill val.Order, so a caller needs two separate calls to
            // get both values.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = classification.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = classification.Uid;
                else if ( mode == AccessMode.Text )
                    val.Name = classification.Notes;
                else if ( mode == AccessMode.IntValue )
                    val.Order = classification.Version;
                else if ( mode == AccessMode.Node )
                    val.Node = classification.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = classification.Kind;
                else if ( mode == AccessMode.RateUnit )
                    val.Order = (int)RateUnit5;
            }
            else
            {
                // Writes go to Name, Notes, Version, Node and Kind.
                if ( mode == AccessMode.Label )
                    classification.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    classification.Notes = val.Name;
                else if ( mode == AccessMode.IntValue )
                    classification.Version = val.Order;
                else if ( mode == AccessMode.Node )
                    classification.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    classification.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAENVIRONMENT )
        {
            // IntValue is kept in Rank for environments.
            ScalarItem environment = GetSsaEnvironment( id );
            // Identifier comes from Uid, Text from Description, Node from Node, and ItemState from
            // State.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = environment.Name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = environment.Uid;
                else if ( mode == AccessMode.Text )
                    val.Name = environment.Description;
                else if ( mode == AccessMode.IntValue )
                    val.Order = environment.Rank;
                else if ( mode == AccessMode.Node )
                    val.Node = environment.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = environment.State;
            }
            else
            {
                // Writes go to Name, Description, Rank, Node and State.
                if ( mode == AccessMode.Label )
                    environment.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    environment.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    environment.Rank = val.Order;
                else if ( mode == AccessMode.Node )
                    environment.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    environment.State = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAFAILURE )
        {
            // For failures, Label maps to Label and ValueSet copies Attributes. RateUnit returns the
            // same model-wide setting as for classifications.
            EventNode2 failure = GetSsaFailure( id );
            // Identifier comes from Identifier, Text from Comment, IntValue from Level, Node from
            // TreeNode, and ItemState from Kind. As for classifications, RateUnit and IntValue
            // share val.Order.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = failure.Label;
                else if ( mode == AccessMode.Identifier )
                    val.Name = failure.Identifier;
                else if ( mode == AccessMode.Text )
                    val.Name = failure.Comment;
                else if ( mode == AccessMode.IntValue )
                    val.Order = failure.Level;
                else if ( mode == AccessMode.Node )
                    val.Node = failure.TreeNode;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = failure.Kind;
                else if ( mode == AccessMode.ValueSet )
                    val.Details.CopyFrom( failure.Attributes );
                else if ( mode == AccessMode.RateUnit )
                    val.Order = (int)RateUnit5;
            }
            else
            {
                // Writes go to Label, Comment, Level, TreeNode and Kind, and a ValueSet write
                // calls CopyFrom on Attributes with val.Details. RateUnit has no write branch.
                if ( mode == AccessMode.Label )
                    failure.Label = val.Name;
                else if ( mode == AccessMode.Text )
                    failure.Comment = val.Name;
                else if ( mode == AccessMode.IntValue )
                    failure.Level = val.Order;
                else if ( mode == AccessMode.Node )
                    failure.TreeNode = val.Node;
                else if ( mode == AccessMode.ItemState )
                    failure.Kind = val.Kind;
                else if ( mode == AccessMode.ValueSet )
                    failure.Attributes.CopyFrom( val.Details );
            }
        }
        else if ( objectType == ObjectType.SSAFUNCTION )
        {
            // For functions, Label maps to ModelName and Identifier returns CreatedDate as the
            // identifier string. Node maps to TreeNodeView.
            ModelNodeData function = GetSsaFunction( id );
            // Text comes from Comment, IntValue from SortOrder, and ItemState from Kind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = function.ModelName;
                else if ( mode == AccessMode.Identifier )
                    val.Name = function.CreatedDate;
                else if ( mode == AccessMode.Text )
                    val.Name = function.Comment;
                else if ( mode == AccessMode.IntValue )
                    val.Order = function.SortOrder;
                else if ( mode == AccessMode.Node )
                    val.Node = function.TreeNodeView;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = function.Kind;
            }
            else
            {
                // Writes go to ModelName, Comment, SortOrder, TreeNodeView and Kind. CreatedDate
                // is not written.
                if ( mode == AccessMode.Label )
                    function.ModelName = val.Name;
                else if ( mode == AccessMode.Text )
                    function.Comment = val.Name;
                else if ( mode == AccessMode.IntValue )
                    function.SortOrder = val.Order;
                else if ( mode == AccessMode.Node )
                    function.TreeNodeView = val.Node;
                else if ( mode == AccessMode.ItemState )
                    function.Kind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAPHASE )
        {
            // Phases are accessed through lower-case fields. Text maps to text and IntValue to
            // index.
            ReportItem phase = GetSsaPhase( id );
            // Label comes from name, Identifier from guid, Node from node, and ItemState from
            // itemKind.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = phase.name;
                else if ( mode == AccessMode.Identifier )
                    val.Name = phase.guid;
                else if ( mode == AccessMode.Text )
                    val.Name = phase.text;
                else if ( mode == AccessMode.IntValue )
                    val.Order = phase.index;
                else if ( mode == AccessMode.Node )
                    val.Node = phase.node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = phase.itemKind;
            }
            else
            {
                // Writes go to name, text, index, node and itemKind.
                if ( mode == AccessMode.Label )
                    phase.name = val.Name;
                else if ( mode == AccessMode.Text )
                    phase.text = val.Name;
                else if ( mode == AccessMode.IntValue )
                    phase.index = val.Order;
                else if ( mode == AccessMode.Node )
                    phase.node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    phase.itemKind = val.Kind;
            }
        }
        else if ( objectType == ObjectType.SSAPHRASE )
        {
            // The Text test comes before the Identifier test here. The modes exclude each other, so
            // the order does not change the result.
            NodeData ssaPhrase = GetSsaPhrase( id );
            // Identifier comes from Uid, IntValue from Level, Node from Node, and ItemState from
            // State.
            if ( read )
            {
                if ( mode == AccessMode.Label )
                    val.Name = ssaPhrase.Name;
                else if ( mode == AccessMode.Text )
                    val.Name = ssaPhrase.Description;
                else if ( mode == AccessMode.Identifier )
                    val.Name = ssaPhrase.Uid;
                else if ( mode == AccessMode.IntValue )
                    val.Order = ssaPhrase.Level;
                else if ( mode == AccessMode.Node )
                    val.Node = ssaPhrase.Node;
                else if ( mode == AccessMode.ItemState )
                    val.Kind = ssaPhrase.State;
            }
            else
            {
                // Writes go to Name, Description, Level, Node and State.
                if ( mode == AccessMode.Label )
                    ssaPhrase.Name = val.Name;
                else if ( mode == AccessMode.Text )
                    ssaPhrase.Description = val.Name;
                else if ( mode == AccessMode.IntValue )
                    ssaPhrase.Level = val.Order;
                else if ( mode == AccessMode.Node )
                    ssaPhrase.Node = val.Node;
                else if ( mode == AccessMode.ItemState )
                    ssaPhrase.State = val.Kind;
            }
        }
    }
}
