/*
 * Provides model-wide operations: testing whether a model holds any objects, copying every listed
 * object collection from another model, comparing the saved product version with the running one,
 * building default object names from two-letter type codes, and resetting the model to an empty
 * state. CopyFrom2 runs the base CopyFrom first and then rebuilds each collection object by
 * object. Naming goes through GetObjectPrefix or a parent label into NameGenerator. ResetState
 * empties the collections directly and through ResetCaches, ResetSecondaryCaches and
 * ClearPendingList, then sets index and count fields to -1 and releases the undo history,
 * clipboard entry and project reference.
 */
using System;
using System.Windows.Forms;

internal partial class FaultTreeModel {
    /// <summary>
    /// Treats each integer from 0 up to GetObjectKindCount() - 1 as an ObjectType and returns false
    /// at the first kind whose CountItems is above zero. It returns true only after every kind has
    /// been checked, so a model with a count of zero object kinds is reported as empty.
    /// </summary>
    public bool HasNoObjects() {
        for (int i = 0; i < GetObjectKindCount(); i++) {
            ObjectType objectType = (ObjectType)i;
            switch (objectType) {
                // Items of these two kinds are ignored, so a model holding only a project entry or
                // PD user defaults still counts as having no objects.
                case ObjectType.PROJECT:
                case ObjectType.PDUSERDEFAULT:
                    break;

                default:
                    if (CountItems(objectType) > 0) {
                        return false;
                    }

                    break;
            }
        }

        return true;
    }

    /// <summary>
    /// Replaces this model's object collections with copies of the ones in other, after the base
    /// CopyFrom has run. Each block follows the same steps: clear the target, walk the source by
    /// index, add a new object under the source's name (or Id, Label or similar key), fetch it back
    /// by the index the add returns, copy its contents with CopyFrom, and then assign the
    /// identifier field explicitly. Objects are added in source order, so the order of each copied
    /// collection follows the source.
    /// </summary>
    public void CopyFrom2(FaultTreeModel other) {
        CopyFrom(other);
        // Collection55 and Collection54 are only emptied here; nothing later in this method adds
        // to them.
        Collection55.Clear();
        Collection54.Clear();
        Collection38.Clear();
        for (int i = 0; i < other.GrowthSetCount(); i++) {
            ReliabilityAnalysis source = other.GetGrowthSet(i);
            // AddGrowthSet returns the index of the new entry and GetGrowthSet turns it back into
            // the object, which is then filled from the source.
            ReliabilityAnalysis copy = GetGrowthSet(AddGrowthSet(source.Name));
            copy.CopyFrom(source);
            // The identifier is assigned after CopyFrom, so the copy ends up with the source's
            // identifier whatever value the add step gave it.
            copy.Identifier = source.Identifier;
        }

        Collection39.Clear();
        for (int i = 0; i < other.GrowthSetTypeCount(); i++) {
            LabelItem source = other.GetGrowthSetType(i);
            // Growth set types are created from the source's Id rather than a name, and UniqueKey
            // is the field carried over afterwards.
            LabelItem copy = GetGrowthSetType(AddGrowthSetType(source.Id));
            copy.CopyFrom(source);
            copy.UniqueKey = source.UniqueKey;
        }

        AllocationBlocks.Clear();
        for (int i = 0; i < other.AllocationBlockCount(); i++) {
            EventParameters source = other.GetAllocationBlock(i);
            EventParameters copy = GetAllocationBlock(AddAllocationBlock(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        RbdBlocks.Clear();
        for (int i = 0; i < other.RbdBlockCount(); i++) {
            ComponentRecord source = other.GetRbdBlock(i);
            ComponentRecord copy = GetRbdBlock(AddRbdBlock(source.Name));
            copy.CopyFrom(source);
            copy.Guid = source.Guid;
        }

        FailureModels.Clear();
        for (int i = 0; i < other.FailureModelCount(); i++) {
            RuleGroup source = other.GetFailureModel(i);
            RuleGroup copy = GetFailureModel(AddFailureModel(source.Name));
            copy.CopyFrom(source);
            copy.Identifier = source.Identifier;
        }

        GenericParameters.Clear();
        for (int i = 0; i < other.GenericParameterCount(); i++) {
            ReliabilityParameter source = other.GetGenericParameter(i);
            ReliabilityParameter copy = GetGenericParameter(AddGenericParameter(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Collection2.Clear();
        for (int i = 0; i < other.GenericDataGroupCount(); i++) {
            TreeEntry source = other.GetGenericDataGroup(i);
            TreeEntry copy = GetGenericDataGroup(AddGenericDataGroup(source.Name));
            copy.CopyFrom(source);
            copy.Guid = source.Guid;
        }

        CategoryLinkRecords.Clear();
        for (int i = 0; i < other.RbdRepeatBlockCount(); i++) {
            SeriesItem source = other.GetRbdRepeatBlock(i);
            SeriesItem copy = GetRbdRepeatBlock(AddRbdRepeatBlock(source.Name));
            copy.CopyFrom(source);
            copy.Uid = source.Uid;
        }

        Collection5.Clear();
        for (int i = 0; i < other.RbdNodeCount(); i++) {
            CurveItem source = other.GetRbdNode(i);
            CurveItem copy = GetRbdNode(AddRbdNode(source.Name));
            copy.CopyFrom(source);
            copy.Uid = source.Uid;
        }

        Collection6.Clear();
        for (int i = 0; i < other.RbdConnectionCount(); i++) {
            SectionLayout source = other.GetRbdConnection(i);
            SectionLayout copy = GetRbdConnection(AddRbdConnection(source.Name));
            copy.CopyFrom(source);
            // For RBD connections the field restored after CopyFrom is Description, not an
            // identifier.
            copy.Description = source.Description;
        }

        Collection7.Clear();
        for (int i = 0; i < other.RbdLabelCount(); i++) {
            TextAnnotation source = other.GetRbdLabel(i);
            TextAnnotation copy = GetRbdLabel(AddRbdLabel(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Collection8.Clear();
        for (int i = 0; i < other.LibraryBitmapCount(); i++) {
            ImageItem source = other.GetLibraryBitmap(i);
            ImageItem copy = GetLibraryBitmap(AddLibraryBitmap(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Collection9.Clear();
        for (int i = 0; i < other.LibraryBitmapTypeCount(); i++) {
            TreeItem source = other.GetLibraryBitmapType(i);
            TreeItem copy = GetLibraryBitmapType(AddLibraryBitmapType(source.FileName));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Collection10.Clear();
        for (int i = 0; i < other.PdBlockCount(); i++) {
            RbdBlock source = other.GetPdBlock(i);
            RbdBlock copy = GetPdBlock(AddPdBlock(source.Name));
            copy.CopyFrom(source);
            copy.UniqueKey = source.UniqueKey;
        }

        Collection12.Clear();
        for (int i = 0; i < other.PdDeratingCount(); i++) {
            StressItem source = other.GetPdDerating(i);
            StressItem copy = GetPdDerating(AddPdDerating(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Collection13.Clear();
        for (int i = 0; i < other.PdTaskCount(); i++) {
            PdTask source = other.GetPdTask(i);
            PdTask copy = GetPdTask(AddPdTask(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Collection11.Clear();
        // PD user defaults are copied without any separate identifier assignment after CopyFrom.
        for (int i = 0; i < other.PdUserDefaultCount(); i++) {
            PdUserDefault source = other.GetPdUserDefault(i);
            PdUserDefault copy = GetPdUserDefault(AddPdUserDefault(source.Name));
            copy.CopyFrom(source);
        }

        FmBlocks.Clear();
        for (int i = 0; i < other.FmBlockCount(); i++) {
            ModelData source = other.GetFmBlock(i);
            ModelData copy = GetFmBlock(AddFmBlock(source.Name));
            copy.CopyFrom(source);
            copy.Guid = source.Guid;
        }

        FmModes.Clear();
        for (int i = 0; i < other.FmModeCount(); i++) {
            FmMode source = other.GetFmMode(i);
            FmMode copy = GetFmMode(AddFmMode(source.Name));
            copy.CopyFrom(source);
            // The name is assigned again after CopyFrom, so the copied mode keeps the source's
            // exact name.
            copy.Name = source.Name;
        }

        Collection16.Clear();
        for (int i = 0; i < other.FmSeverityCount(); i++) {
            ReportNode source = other.GetFmSeverity(i);
            ReportNode copy = GetFmSeverity(AddFmSeverity(source.Name));
            copy.CopyFrom(source);
            copy.Key = source.Key;
        }

        Collection17.Clear();
        for (int i = 0; i < other.FmApPortCount(); i++) {
            ItemGroup source = other.GetFmApPort(i);
            ItemGroup copy = GetFmApPort(AddFmApPort(source.Id));
            copy.CopyFrom(source);
            copy.UniqueKey = source.UniqueKey;
        }

        Collection18.Clear();
        for (int i = 0; i < other.FmPhraseCount(); i++) {
            DescriptionEntry source = other.GetFmPhrase(i);
            DescriptionEntry copy = GetFmPhrase(AddFmPhrase(source.Id));
            copy.CopyFrom(source);
            copy.UniqueKey = source.UniqueKey;
        }

        Gates.Clear();
        for (int i = 0; i < other.GateCount(); i++) {
            LogicGate source = other.GetGate(i);
            LogicGate copy = GetGate(AddGate(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Cells.Clear();
        for (int i = 0; i < other.PrimaryEventCount(); i++) {
            EventData source = other.GetPrimaryEvent(i);
            EventData copy = GetPrimaryEvent(AddPrimaryEvent(source.Name));
            copy.CopyFrom(source);
            // Primary events restore Timestamp after CopyFrom instead of an Id or Guid.
            copy.Timestamp = source.Timestamp;
        }

        Collection21.Clear();
        for (int i = 0; i < other.FtLabelCount(); i++) {
            Annotation3 source = other.GetFtLabel(i);
            Annotation3 copy = GetFtLabel(AddFtLabel(source.Name));
            copy.CopyFrom(source);
            copy.Identifier = source.Identifier;
        }

        Anchors.Clear();
        for (int i = 0; i < other.EtLabelCount(); i++) {
            Annotation source = other.GetEtLabel(i);
            // ET labels use the lower-case name and guid members for both creation and identifier
            // copy.
            Annotation copy = GetEtLabel(AddEtLabel(source.name));
            copy.CopyFrom(source);
            copy.guid = source.guid;
        }

        Collection23.Clear();
        for (int i = 0; i < other.WeibullSetCount(); i++) {
            WeibullAnalysis source = other.GetWeibullSet(i);
            WeibullAnalysis copy = GetWeibullSet(AddWeibullSet(source.Title));
            copy.CopyFrom(source);
            copy.Identifier = source.Identifier;
        }

        Bundles.Clear();
        for (int i = 0; i < other.WeibullSetTypeCount(); i++) {
            TreeEntry2 source = other.GetWeibullSetType(i);
            TreeEntry2 copy = GetWeibullSetType(AddWeibullSetType(source.name));
            copy.CopyFrom(source);
            copy.guid = source.guid;
        }

        BranchRecords.Clear();
        for (int i = 0; i < other.PrimaryEventGroupCount(); i++) {
            TreeItem2 source = other.GetPrimaryEventGroup(i);
            TreeItem2 copy = GetPrimaryEventGroup(AddPrimaryEventGroup(source.Name));
            copy.CopyFrom(source);
            copy.Identifier = source.Identifier;
        }

        CcfModelGroups.Clear();
        for (int i = 0; i < other.CcfModelGroupCount(); i++) {
            ProjectItem source = other.GetCcfModelGroup(i);
            ProjectItem copy = GetCcfModelGroup(AddCcfModelGroup(source.Name));
            copy.CopyFrom(source);
            copy.Uid = source.Uid;
        }

        CcfModels.Clear();
        for (int i = 0; i < other.CcfModelCount(); i++) {
            ComponentSpec source = other.GetCcfModel(i);
            ComponentSpec copy = GetCcfModel(AddCcfModel(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Blocks.Clear();
        for (int i = 0; i < other.EtBranchCount(); i++) {
            EventNode source = other.GetEtBranch(i);
            EventNode copy = GetEtBranch(AddEtBranch(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Collection28.Clear();
        for (int i = 0; i < other.EtColumnHeaderCount(); i++) {
            EventSequence source = other.GetEtColumnHeader(i);
            EventSequence copy = GetEtColumnHeader(AddEtColumnHeader(source.Name));
            copy.CopyFrom(source);
            copy.Identifier = source.Identifier;
        }

        Collection30.Clear();
        for (int i = 0; i < other.ConsequenceCount(); i++) {
            ItemSettings source = other.GetConsequence(i);
            ItemSettings copy = GetConsequence(AddConsequence(source.Name));
            copy.CopyFrom(source);
            copy.Guid = source.Guid;
        }

        Collection31.Clear();
        for (int i = 0; i < other.MarkovModelGroupCount(); i++) {
            TreeItemData2 source = other.GetMarkovModelGroup(i);
            TreeItemData2 copy = GetMarkovModelGroup(AddMarkovModelGroup(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        MarkovModels.Clear();
        for (int i = 0; i < other.MarkovModelCount(); i++) {
            MarkovModel source = other.GetMarkovModel(i);
            MarkovModel copy = GetMarkovModel(AddMarkovModel(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        // The pseudo gate, pseudo event, pseudo model and RBD pseudo collections are copied with
        // CopyFrom only; no identifier field is set afterwards.
        Collection33.Clear();
        for (int i = 0; i < other.PseudoGateCount(); i++) {
            EventTreeBranch source = other.GetPseudoGate(i);
            EventTreeBranch copy = GetPseudoGate(AddPseudoGate(source.Name));
            copy.CopyFrom(source);
        }

        Collection34.Clear();
        for (int i = 0; i < other.PseudoEventCount(); i++) {
            FaultTreeNode source = other.GetPseudoEvent(i);
            FaultTreeNode copy = GetPseudoEvent(AddPseudoEvent(source.Name));
            copy.CopyFrom(source);
        }

        Collection35.Clear();
        for (int i = 0; i < other.PseudoModelCount(); i++) {
            Channel source = other.GetPseudoModel(i);
            Channel copy = GetPseudoModel(AddPseudoModel(source.Label));
            copy.CopyFrom(source);
        }

        Collection36.Clear();
        for (int i = 0; i < other.RbdPseudoGateCount(); i++) {
            Block source = other.GetRbdPseudoGate(i);
            Block copy = GetRbdPseudoGate(AddRbdPseudoGate(source.Title));
            copy.CopyFrom(source);
        }

        Collection37.Clear();
        for (int i = 0; i < other.RbdPseudoEventCount(); i++) {
            BlockGroup source = other.GetRbdPseudoEvent(i);
            BlockGroup copy = GetRbdPseudoEvent(AddRbdPseudoEvent(source.Name));
            copy.CopyFrom(source);
        }

        Collection41.Clear();
        for (int i = 0; i < other.SsaClassificationCount(); i++) {
            CacheEntry source = other.GetSsaClassification(i);
            CacheEntry copy = GetSsaClassification(AddSsaClassification(source.Name));
            copy.CopyFrom(source);
            copy.Uid = source.Uid;
        }

        Bridges.Clear();
        for (int i = 0; i < other.SsaDetectionMethodCount(); i++) {
            ProjectTreeItem source = other.GetSsaDetectionMethod(i);
            ProjectTreeItem copy = GetSsaDetectionMethod(AddSsaDetectionMethod(source.Name));
            copy.CopyFrom(source);
            copy.UniqueId = source.UniqueId;
        }

        Collection43.Clear();
        for (int i = 0; i < other.SsaDetectionMethodTypeCount(); i++) {
            ItemRecord source = other.GetSsaDetectionMethodType(i);
            ItemRecord copy = GetSsaDetectionMethodType(AddSsaDetectionMethodType(source.Name));
            copy.CopyFrom(source);
            copy.Uid = source.Uid;
        }

        Collection44.Clear();
        for (int i = 0; i < other.SsaDocumentCount(); i++) {
            FolderItem source = other.GetSsaDocument(i);
            FolderItem copy = GetSsaDocument(AddSsaDocument(source.Name));
            copy.CopyFrom(source);
            copy.Uid = source.Uid;
        }

        Collection45.Clear();
        for (int i = 0; i < other.SsaDocumentGroupCount(); i++) {
            TreeItemRecord source = other.GetSsaDocumentGroup(i);
            TreeItemRecord copy = GetSsaDocumentGroup(AddSsaDocumentGroup(source.Label));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Branches.Clear();
        for (int i = 0; i < other.SsaEffectCount(); i++) {
            IntervalItem source = other.GetSsaEffect(i);
            IntervalItem copy = GetSsaEffect(AddSsaEffect(source.Name));
            copy.CopyFrom(source);
            copy.Uid = source.Uid;
        }

        Collection47.Clear();
        for (int i = 0; i < other.SsaEffectTypeCount(); i++) {
            SsaEffectType source = other.GetSsaEffectType(i);
            SsaEffectType copy = GetSsaEffectType(AddSsaEffectType(source.Name));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }

        Collection48.Clear();
        for (int i = 0; i < other.SsaEnvironmentCount(); i++) {
            ScalarItem source = other.GetSsaEnvironment(i);
            ScalarItem copy = GetSsaEnvironment(AddSsaEnvironment(source.Name));
            copy.CopyFrom(source);
            copy.Uid = source.Uid;
        }

        Collection49.Clear();
        for (int i = 0; i < other.SsaFailureCount(); i++) {
            EventNode2 source = other.GetSsaFailure(i);
            EventNode2 copy = GetSsaFailure(AddSsaFailure(source.Label));
            copy.CopyFrom(source);
            copy.Identifier = source.Identifier;
        }

        Collection50.Clear();
        for (int i = 0; i < other.SsaFunctionCount(); i++) {
            ModelNodeData source = other.GetSsaFunction(i);
            ModelNodeData copy = GetSsaFunction(AddSsaFunction(source.ModelName));
            copy.CopyFrom(source);
            // SSA functions are created from ModelName, and CreatedDate is the field copied after
            // CopyFrom.
            copy.CreatedDate = source.CreatedDate;
        }

        Collection51.Clear();
        for (int i = 0; i < other.SsaPhaseCount(); i++) {
            ReportItem source = other.GetSsaPhase(i);
            ReportItem copy = GetSsaPhase(AddSsaPhase(source.name));
            copy.CopyFrom(source);
            copy.guid = source.guid;
        }

        Collection52.Clear();
        for (int i = 0; i < other.SsaPhraseCount(); i++) {
            NodeData source = other.GetSsaPhrase(i);
            NodeData copy = GetSsaPhrase(AddSsaPhrase(source.Name));
            copy.CopyFrom(source);
            copy.Uid = source.Uid;
        }

        Collection53.Clear();
        for (int i = 0; i < other.SsaPhraseTypeCount(); i++) {
            TreeItemData source = other.GetSsaPhraseType(i);
            TreeItemData copy = GetSsaPhraseType(AddSsaPhraseType(source.Label));
            copy.CopyFrom(source);
            copy.Id = source.Id;
        }
    }

    /// <summary>
    /// The result is whatever ProjectDataManager.ValidateProject returns for this model; nothing
    /// else is checked here.
    /// </summary>
    public bool CanCheckIn() {
        return ProjectDataManager.ValidateProject(this);
    }

    /// <summary>
    /// Returns true when the running program version is the same as or newer than the saved one,
    /// comparing Left first and Top only when Left is equal. Example: saved Left 4, Top 3 and
    /// program Left 4, Top 5 gives true at the second test; saved Left 5, Top 0 against program
    /// Left 4, Top 9 falls through to the warning. The only way to get false is showWarning and
    /// isCheckOut both true and the user answering Yes.
    /// </summary>
    public bool CheckVersionCompatibility(bool showWarning, bool isCheckOut, bool isLibrary) {
        // The saved version is parsed from LastError, while the program version comes from the
        // startup settings, so both go through the same ParseVersion.
        Insets savedVersion = ValueConverter.ParseVersion(LastError);
        Insets programVersion = ValueConverter.ParseVersion(StartupSettings.GetProductVersion());
        // A higher Left wins outright, whatever the Top values are.
        if (programVersion.Left > savedVersion.Left) {
            return true;
        }

        if (programVersion.Left == savedVersion.Left && programVersion.Top >= savedVersion.Top) {
            return true;
        }

        // With showWarning false an older program still gets true, silently.
        if (showWarning) {
            string text = "";
            if (isCheckOut) {
                text = Translator.Translate("Project was last modified by a later version of Reliability Workbench. You may lose data if you check-in this project. Would you like to cancel check-out ?");
                // Answering Yes means cancelling the check-out, which is reported to the caller as
                // false; No falls through to return true.
                if (MessageHelper.ShowMessage(text, Translator.Translate("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
                    return false;
                }
            }
            else {
                text = Translator.Translate("Project was last modified by a later version of Reliability Workbench. If you overwrite this project you may lose data.");
                // isLibrary only changes the wording of the overwrite warning; it has no effect on
                // the check-out branch or the return value.
                if (isLibrary) {
                    text = Translator.Translate("Library was last modified by a later version of Reliability Workbench. If you overwrite this library you may lose data.");
                }

                MessageHelper.ShowMessage(text, Translator.Translate("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        return true;
    }

    /// <summary>
    /// Builds a new unique name for an object of objectType. With parentIndex of -1 the base text
    /// is empty; otherwise it is a label followed by a dot. Child kinds take the label of their
    /// parent kind: RBD repeat blocks, nodes, connections and labels use the RBD block at
    /// parentIndex, primary events and FT labels use the gate, ET labels the ET branch, FM modes
    /// the FM block and SSA failures the SSA function. Example: RBDNODE with parentIndex 2 uses the
    /// label of RBD block 2 plus "." as the base passed to NameGenerator.
    /// </summary>
    public string BuildObjectName(ObjectType objectType, int parentIndex) {
        string text = "";
        if (parentIndex != -1) {
            switch (objectType) {
                case ObjectType.RBDREPEATBLOCK:
                    text = GetLabel(ObjectType.RBDBLOCK, parentIndex);
                    break;
                case ObjectType.RBDNODE:
                    text = GetLabel(ObjectType.RBDBLOCK, parentIndex);
                    break;
                case ObjectType.RBDCONNECTION:
                    text = GetLabel(ObjectType.RBDBLOCK, parentIndex);
                    break;
                case ObjectType.RBDLABEL:
                    text = GetLabel(ObjectType.RBDBLOCK, parentIndex);
                    break;
                case ObjectType.PRIMARYEVENT:
                    text = GetLabel(ObjectType.GATE, parentIndex);
                    break;
                case ObjectType.FTLABEL:
                    text = GetLabel(ObjectType.GATE, parentIndex);
                    break;
                case ObjectType.ETLABEL:
                    text = GetLabel(ObjectType.ETBRANCH, parentIndex);
                    break;
                case ObjectType.FMMODE:
                    text = GetLabel(ObjectType.FMBLOCK, parentIndex);
                    break;
                case ObjectType.SSAFAILURE:
                    text = GetLabel(ObjectType.SSAFUNCTION, parentIndex);
                    break;
                // Any other kind uses its own label at parentIndex, so parentIndex must then index
                // that kind's collection.
                default:
                    text = GetLabel(objectType, parentIndex);
                    break;
            }

            text += ".";
        }

        NameGenerator generator = new NameGenerator(this, objectType);
        // FM modes get a numbered name, with SearchPageSize passed as the second argument; every
        // other kind uses GenerateName on the base text alone.
        if (objectType == ObjectType.FMMODE) {
            return generator.GenerateNumberedName(text, SearchPageSize);
        }

        return generator.GenerateName(text);
    }

    /// <summary>
    /// Shorthand for FormatObjectCode with isTop false, so top-level variants such as TP or SY are
    /// never produced through this path.
    /// </summary>
    public string GetObjectCode(ObjectType objectType) {
        return FormatObjectCode(objectType, false);
    }

    /// <summary>
    /// Passes isTop through unchanged, letting callers request the top-level code for the kinds
    /// that have one.
    /// </summary>
    public string GetObjectCodeVariant(ObjectType objectType, bool isTop) {
        return FormatObjectCode(objectType, isTop);
    }

    /// <summary>
    /// Starts from the two-letter code for the kind, upper-cases it when UseCustomPalette is set,
    /// and hands it to NameGenerator as the base. FM modes again use the numbered form with
    /// SearchPageSize. A kind with no code gives an empty base.
    /// </summary>
    public string FormatObjectCode(ObjectType objectType, bool isTop) {
        NameGenerator generator = new NameGenerator(this, objectType);
        string text = GetObjectPrefix(objectType, isTop);
        if (UseCustomPalette) {
            text = text.ToUpper();
        }

        if (objectType == ObjectType.FMMODE) {
            return generator.GenerateNumberedName(text, SearchPageSize);
        }

        return generator.GenerateName(text);
    }

    /// <summary>
    /// Uses the caller's base name as is, with no type code, no upper-casing and no special
    /// numbered path for FM modes.
    /// </summary>
    public string FormatObjectName(ObjectType objectType, string baseName) {
        NameGenerator generator = new NameGenerator(this, objectType);
        return generator.GenerateName(baseName);
    }

    /// <summary>
    /// Maps a kind to its two-letter code. isTop matters only for failure models (LM vs FM), RBD
    /// blocks (SY vs BK), gates (TP vs GT) and ET branches (ET vs EB). Several codes are shared: GT
    /// for non-top gates and growth set types, PG and PE for both FT and RBD pseudo kinds, FA for
    /// FM AP ports and SSA failures, ET for top ET branches and SSA effect types, PT for PD tasks
    /// and SSA phrase types, FM for non-top failure models and FM modes, so a code alone does not
    /// identify the kind.
    /// </summary>
    public string GetObjectPrefix(ObjectType objectType, bool isTop) {
        string result = "";
        // The branches are tested in order and the first match sets the code; each kind has at
        // most one matching branch for a given isTop.
        if (objectType == ObjectType.FAILUREMODEL && !isTop) {
            result = "FM";
        }
        else if (objectType == ObjectType.FAILUREMODEL && isTop) {
            result = "LM";
        }
        else if (objectType == ObjectType.GENERICPARAMETER) {
            result = "GP";
        }
        else if (objectType == ObjectType.GENERICDATAGROUP) {
            result = "GG";
        }
        else if (objectType == ObjectType.RBDBLOCK && isTop) {
            result = "SY";
        }
        else if (objectType == ObjectType.RBDBLOCK && !isTop) {
            result = "BK";
        }
        else if (objectType == ObjectType.RBDREPEATBLOCK) {
            result = "RB";
        }
        else if (objectType == ObjectType.RBDNODE) {
            result = "ND";
        }
        else if (objectType == ObjectType.RBDCONNECTION) {
            result = "CN";
        }
        else if (objectType == ObjectType.RBDLABEL) {
            result = "RL";
        }
        else if (objectType == ObjectType.LIBRARYBITMAP) {
            result = "BM";
        }
        else if (objectType == ObjectType.LIBRARYBITMAPTYPE) {
            result = "BT";
        }
        else if (objectType == ObjectType.GATE && isTop) {
            result = "TP";
        }
        else if (objectType == ObjectType.GATE && !isTop) {
            result = "GT";
        }
        else if (objectType == ObjectType.PRIMARYEVENT) {
            result = "EV";
        }
        else if (objectType == ObjectType.FTLABEL) {
            result = "FL";
        }
        else if (objectType == ObjectType.ETLABEL) {
            result = "EL";
        }
        else if (objectType == ObjectType.WEIBULLSET) {
            result = "WS";
        }
        else if (objectType == ObjectType.WEIBULLSETTYPE) {
            result = "WT";
        }
        else if (objectType == ObjectType.PRIMARYEVENTGROUP) {
            result = "EG";
        }
        else if (objectType == ObjectType.CCFMODELGROUP) {
            result = "CG";
        }
        else if (objectType == ObjectType.CCFMODEL) {
            result = "CC";
        }
        else if (objectType == ObjectType.ETBRANCH && isTop) {
            result = "ET";
        }
        else if (objectType == ObjectType.ETBRANCH && !isTop) {
            result = "EB";
        }
        else if (objectType == ObjectType.ETCOLUMNHEADER) {
            result = "EH";
        }
        else if (objectType == ObjectType.CONSEQUENCE) {
            result = "CQ";
        }
        else if (objectType == ObjectType.MARKOVMODEL) {
            result = "MM";
        }
        else if (objectType == ObjectType.MARKOVMODELGROUP) {
            result = "MG";
        }
        else if (objectType == ObjectType.PSEUDOGATE) {
            result = "PG";
        }
        else if (objectType == ObjectType.PSEUDOEVENT) {
            result = "PE";
        }
        else if (objectType == ObjectType.PSEUDOMODEL) {
            result = "PM";
        }
        else if (objectType == ObjectType.RBDPSEUDOGATE) {
            result = "PG";
        }
        else if (objectType == ObjectType.RBDPSEUDOEVENT) {
            result = "PE";
        }
        else if (objectType == ObjectType.PDBLOCK) {
            result = "PB";
        }
        else if (objectType == ObjectType.PDDERATING) {
            result = "PD";
        }
        else if (objectType == ObjectType.PDTASK) {
            result = "PT";
        }
        else if (objectType == ObjectType.PDUSERDEFAULT) {
            result = "PU";
        }
        else if (objectType == ObjectType.FMBLOCK) {
            result = "FB";
        }
        else if (objectType == ObjectType.FMMODE) {
            result = "FM";
        }
        else if (objectType == ObjectType.FMSEVERITY) {
            result = "FS";
        }
        else if (objectType == ObjectType.FMAPPORT) {
            result = "FA";
        }
        else if (objectType == ObjectType.FMPHRASE) {
            result = "FP";
        }
        else if (objectType == ObjectType.GROWTHSET) {
            result = "GS";
        }
        else if (objectType == ObjectType.GROWTHSETTYPE) {
            result = "GT";
        }
        else if (objectType == ObjectType.ALLOCATIONBLOCK) {
            result = "AB";
        }
        else if (objectType == ObjectType.SSACLASSIFICATION) {
            result = "CL";
        }
        else if (objectType == ObjectType.SSADETECTIONMETHOD) {
            result = "DM";
        }
        else if (objectType == ObjectType.SSADETECTIONMETHODTYPE) {
            result = "MT";
        }
        else if (objectType == ObjectType.SSADOCUMENT) {
            result = "DO";
        }
        else if (objectType == ObjectType.SSADOCUMENTGROUP) {
            result = "DT";
        }
        else if (objectType == ObjectType.SSAEFFECT) {
            result = "EF";
        }
        else if (objectType == ObjectType.SSAEFFECTTYPE) {
            result = "ET";
        }
        else if (objectType == ObjectType.SSAENVIRONMENT) {
            result = "EN";
        }
        else if (objectType == ObjectType.SSAFAILURE) {
            result = "FA";
        }
        else if (objectType == ObjectType.SSAFUNCTION) {
            result = "FU";
        }
        else if (objectType == ObjectType.SSAPHASE) {
            result = "PS";
        }
        else if (objectType == ObjectType.SSAPHRASE) {
            result = "PH";
        }
        else if (objectType == ObjectType.SSAPHRASETYPE) {
            result = "PT";
        }

        // Kinds not listed, such as PROJECT, return an empty string.
        return result;
    }

    /// <summary>
    /// Wraps the single slot in a new SlotList so it can go through CompactObjectLists, which takes
    /// a list.
    /// </summary>
    public void ImportFromSource(ObjectSlot slot) {
        SlotList slots = new SlotList();
        slots.Add(slot);
        CompactObjectLists(slots);
    }

    /// <summary>
    /// Returns the model to an empty state. It clears the object collections, the pseudo
    /// collections through ResetCaches and ResetSecondaryCaches, and the record, counter and value
    /// lists, then sets index, count and option fields to -1. After that it blanks the keyword and
    /// note lists and text fields, marks every implementation status NotApplied, removes this
    /// model's clipboard data and undo steps, and drops the project reference.
    /// </summary>
    public void ResetState() {
        FailureModels.Clear();
        GenericParameters.Clear();
        Collection2.Clear();
        RbdBlocks.Clear();
        CategoryLinkRecords.Clear();
        Collection5.Clear();
        Collection6.Clear();
        Collection7.Clear();
        Collection8.Clear();
        Collection9.Clear();
        Collection10.Clear();
        Collection12.Clear();
        Collection13.Clear();
        // Collection11 is cleared here and again by ClearPendingList a few lines below; clearing
        // an empty collection a second time has no further effect.
        Collection11.Clear();
        FmBlocks.Clear();
        FmModes.Clear();
        Collection16.Clear();
        Collection17.Clear();
        Collection18.Clear();
        Gates.Clear();
        Cells.Clear();
        Collection21.Clear();
        Anchors.Clear();
        Collection23.Clear();
        Bundles.Clear();
        BranchRecords.Clear();
        CcfModelGroups.Clear();
        CcfModels.Clear();
        Blocks.Clear();
        Collection28.Clear();
        Collection30.Clear();
        Collection31.Clear();
        MarkovModels.Clear();
        Collection38.Clear();
        Collection39.Clear();
        AllocationBlocks.Clear();
        Collection41.Clear();
        Bridges.Clear();
        Collection43.Clear();
        Collection44.Clear();
        Collection45.Clear();
        Branches.Clear();
        Collection47.Clear();
        Collection48.Clear();
        Collection49.Clear();
        Collection50.Clear();
        Collection51.Clear();
        Collection52.Clear();
        Collection53.Clear();
        Collection54.Clear();
        Collection55.Clear();
        // ResetCaches walks EtBranchCount after Blocks has been cleared above, so it hides
        // whatever branches that count still reports at this point.
        ResetCaches();
        ResetSecondaryCaches();
        ClearPendingList();
        ComponentRecords.Clear();
        ItemRecords.Clear();
        Counters.Clear();
        DoubleValues.Clear();
        ClearCaches();
        // These fields are set to -1 rather than 0; -1 is the same value BuildObjectName treats as
        // no parent index.
        BlockCount = -1;
        RootBlockIndex = -1;
        RootGateIndex = -1;
        CharSpacing = -1;
        ScrollStep = -1;
        TemplateRevision = -1;
        OptionNine = -1;
        DiagramRenderer.ClearSelection();
        DiagramRenderer.ResetSelection();
        CachedCount7 = -1;
        IconHeight = -1;
        ActiveIndex = -1;
        CachedCount2 = -1;
        CachedCount4 = -1;
        ParentIndex = -1;
        CachedCount6 = -1;
        MaxItems = -1;
        // Each importance entry keeps its object but has its Index set to -1.
        NodeCatalogValue.GateImportance.Index = -1;
        NodeCatalogValue.ConsequenceImportance.Index = -1;
        NodeCatalogValue.RiskImportance.Index = -1;
        NodeCatalogValue.GateGroupImportance.Index = -1;
        NodeCatalogValue.ConsequenceGroupImportance.Index = -1;
        NodeCatalogValue.RiskGroupImportance.Index = -1;
        NodeTemplatesValue.BlockImportance.Index = -1;
        SyncChunkSize = -1;
        SyncPriorityLevel = -1;
        DisplayRows = -1;
        SyncGeneration = -1;
        // The keyword and note loops use a fixed count of 24, so each list needs at least 24 slots
        // or an index out of range error is thrown; the status loop below uses the array's own
        // Length instead.
        for (int i = 0; i < 24; i++) {
            KeywordList[i] = "";
        }

        for (int i = 0; i < 24; i++) {
            NoteList[i] = "";
        }

        for (int i = 0; i < ImplementationStatuses.Length; i++) {
            ImplementationStatuses[i] = RiskAssessment.ImplementationStatus.NotApplied;
        }

        PrimaryKeyword = "";
        AuthorName = "";
        VersionText = "";
        SyncFailures = -1;
        // Clipboard data and undo steps are released before Project is set to null, and GC.Collect
        // then forces a full collection so the released objects are reclaimed straight away.
        StartupManager.ClearClipboardFor(this);
        ClearUndoSteps();
        Project = null;
        GC.Collect();
    }

    /// <summary>
    /// Empties Collection33 to Collection35, the collections CopyFrom2 refills with pseudo gates,
    /// pseudo events and pseudo models, resets NodeCatalogValue, and sets IsVisible to false on
    /// each ET branch present at the time of the call.
    /// </summary>
    public void ResetCaches() {
        Collection33.Clear();
        Collection34.Clear();
        Collection35.Clear();
        NodeCatalogValue.Reset();
        for (int i = 0; i < EtBranchCount(); i++) {
            GetEtBranch(i).IsVisible = false;
        }
    }

    /// <summary>
    /// Empties Collection36 and Collection37, which CopyFrom2 refills with RBD pseudo gates and
    /// pseudo events, and resets NodeTemplatesValue.
    /// </summary>
    public void ResetSecondaryCaches() {
        Collection36.Clear();
        Collection37.Clear();
        NodeTemplatesValue.Reset();
    }

    /// <summary>
    /// Collection11 is the collection CopyFrom2 refills with PD user defaults.
    /// </summary>
    public void ClearPendingList() {
        Collection11.Clear();
    }

    /// <summary>
    /// Returns true as soon as one slot is not an FT, ET or RBD label. Example: slots of kinds
    /// FTLABEL then GATE return true at the second slot. An empty list, or one holding only labels,
    /// returns false.
    /// </summary>
    public bool HasNonLabelItems(SlotList slots) {
        for (int i = 0; i < slots.GetCount(); i++) {
            switch (slots.GetAt(i).Kind) {
                case ObjectType.FTLABEL:
                case ObjectType.ETLABEL:
                case ObjectType.RBDLABEL:
                    break;

                default:
                    return true;
            }
        }

        return false;
    }
}
