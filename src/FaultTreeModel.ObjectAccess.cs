/*
 * Gives type-keyed access to the model's objects, using System.Windows.Forms for TreeNode.
 * ResolveId, ResolveSecondaryId and CountItems each choose a per-type Add, Find or count method
 * from the ObjectType value, and IndexOfName builds a case-insensitive name search on CountItems
 * and GetName. Each paired Get and Set method builds a fresh TreeEntry3 and calls SyncProperty,
 * passing true in every getter and false in every setter. The AccessMode chooses which entry field
 * carries the value: Name, Order, Amount, Details, Node or Kind. GetItemKind and GetItemScope map
 * object types onto the model's RateUnit and RateMode properties. Types that none of the dispatch
 * branches name get -1, 0 or a default enum value.
 */
using System.Windows.Forms;

internal partial class FaultTreeModel
{
    /// <summary>
    /// Chooses the Add method that matches objectType, passes name through unchanged and returns
    /// that method's int result as is. The branches are plain == tests and each ObjectType value
    /// appears in at most one of them, so a type maps to a single Add call. PROJECT has no branch
    /// here, unlike in ResolveSecondaryId and CountItems, so it reaches the final return and yields
    /// -1.
    /// </summary>
    public int ResolveId(FaultTreeModel.ObjectType objectType, string name)
    {
        if (objectType == FaultTreeModel.ObjectType.RBDBLOCK)
            return AddRbdBlock(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
            return AddRbdRepeatBlock(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDNODE)
            return AddRbdNode(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDCONNECTION)
            return AddRbdConnection(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDLABEL)
            return AddRbdLabel(name);

        else if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
            return AddPrimaryEventGroup(name);
        else if (objectType == FaultTreeModel.ObjectType.CCFMODELGROUP)
            return AddCcfModelGroup(name);
        else if (objectType == FaultTreeModel.ObjectType.CCFMODEL)
            return AddCcfModel(name);
        else if (objectType == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
            return AddEtColumnHeader(name);
        else if (objectType == FaultTreeModel.ObjectType.ETBRANCH)
            return AddEtBranch(name);
        else if (objectType == FaultTreeModel.ObjectType.CONSEQUENCE)
            return AddConsequence(name);
        else if (objectType == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
            return AddMarkovModelGroup(name);
        else if (objectType == FaultTreeModel.ObjectType.MARKOVMODEL)
            return AddMarkovModel(name);
        else if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL)
            return AddFailureModel(name);
        else if (objectType == FaultTreeModel.ObjectType.GENERICPARAMETER)
            return AddGenericParameter(name);
        else if (objectType == FaultTreeModel.ObjectType.GENERICDATAGROUP)
            return AddGenericDataGroup(name);
        else if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAP)
            return AddLibraryBitmap(name);
        else if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
            return AddLibraryBitmapType(name);
        else if (objectType == FaultTreeModel.ObjectType.PDBLOCK)
            return AddPdBlock(name);
        else if (objectType == FaultTreeModel.ObjectType.PDDERATING)
            return AddPdDerating(name);
        else if (objectType == FaultTreeModel.ObjectType.PDTASK)
            return AddPdTask(name);
        else if (objectType == FaultTreeModel.ObjectType.PDUSERDEFAULT)
            return AddPdUserDefault(name);
        else if (objectType == FaultTreeModel.ObjectType.FMBLOCK)
            return AddFmBlock(name);
        else if (objectType == FaultTreeModel.ObjectType.FMSEVERITY)
            return AddFmSeverity(name);
        else if (objectType == FaultTreeModel.ObjectType.FMMODE)
            return AddFmMode(name);
        else if (objectType == FaultTreeModel.ObjectType.FMAPPORT)
            return AddFmApPort(name);
        else if (objectType == FaultTreeModel.ObjectType.FMPHRASE)
            return AddFmPhrase(name);
        else if (objectType == FaultTreeModel.ObjectType.GATE)
            return AddGate(name);
        else if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
            return AddPrimaryEvent(name);
        else if (objectType == FaultTreeModel.ObjectType.FTLABEL)
            return AddFtLabel(name);
        else if (objectType == FaultTreeModel.ObjectType.ETLABEL)
            return AddEtLabel(name);
        else if (objectType == FaultTreeModel.ObjectType.WEIBULLSET)
            return AddWeibullSet(name);
        else if (objectType == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
            return AddWeibullSetType(name);
        else if (objectType == FaultTreeModel.ObjectType.PSEUDOGATE)
            return AddPseudoGate(name);
        else if (objectType == FaultTreeModel.ObjectType.PSEUDOEVENT)
            return AddPseudoEvent(name);
        else if (objectType == FaultTreeModel.ObjectType.PSEUDOMODEL)
            return AddPseudoModel(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDPSEUDOGATE)
            return AddRbdPseudoGate(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDPSEUDOEVENT)
            return AddRbdPseudoEvent(name);
        else if (objectType == FaultTreeModel.ObjectType.GROWTHSET)
            return AddGrowthSet(name);
        else if (objectType == FaultTreeModel.ObjectType.GROWTHSETTYPE)
            return AddGrowthSetType(name);
        else if (objectType == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
            return AddAllocationBlock(name);
        else if (objectType == FaultTreeModel.ObjectType.SSACLASSIFICATION)
            return AddSsaClassification(name);
        else if (objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
            return AddSsaDetectionMethod(name);
        else if (objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
            return AddSsaDetectionMethodType(name);
        else if (objectType == FaultTreeModel.ObjectType.SSADOCUMENT)
            return AddSsaDocument(name);
        else if (objectType == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
            return AddSsaDocumentGroup(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAEFFECT)
            return AddSsaEffect(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
            return AddSsaEffectType(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAENVIRONMENT)
            return AddSsaEnvironment(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAFAILURE)
            return AddSsaFailure(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAFUNCTION)
            return AddSsaFunction(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAPHASE)
            return AddSsaPhase(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAPHRASE)
            return AddSsaPhrase(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAPHRASETYPE)
            return AddSsaPhraseType(name);

        // -1 is the result for any objectType without a branch above, and name is then never
        // examined. It is the same value that ResolveSecondaryId and IndexOfName return when
        // nothing matches, so callers can test all three the same way.
        return -1;
    }
    /// <summary>
    /// Has the same dispatch shape as ResolveId but routes to Find methods instead of Add methods,
    /// so it calls no Add method for the name. Some targets are named with an Index suffix, and
    /// PDUSERDEFAULT goes to FindTagIndex. Each result is returned unchanged. FMMODE is tested
    /// before FMSEVERITY here, the reverse of ResolveId, which changes nothing because each test is
    /// for a distinct value.
    /// </summary>
    public int ResolveSecondaryId(FaultTreeModel.ObjectType objectType, string name)
    {
        // PROJECT answers 0 without any lookup and ignores name. This fits CountItems, which
        // reports exactly one PROJECT item, so 0 is its only valid index.
        if (objectType == FaultTreeModel.ObjectType.PROJECT)
            return 0;
        else if (objectType == FaultTreeModel.ObjectType.RBDBLOCK)
            return FindRbdBlock(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
            return FindRbdRepeatBlock(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDNODE)
            return FindRbdNode(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDCONNECTION)
            return FindRbdConnection(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDLABEL)
            return FindRbdLabel(name);

        else if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
            return FindPrimaryEventGroup(name);
        else if (objectType == FaultTreeModel.ObjectType.CCFMODELGROUP)
            return FindCcfModelGroup(name);
        else if (objectType == FaultTreeModel.ObjectType.CCFMODEL)
            return FindCcfModel(name);
        else if (objectType == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
            return FindEtColumnHeader(name);
        else if (objectType == FaultTreeModel.ObjectType.ETBRANCH)
            return FindEtBranch(name);
        else if (objectType == FaultTreeModel.ObjectType.CONSEQUENCE)
            return FindConsequence(name);
        else if (objectType == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
            return FindMarkovModelGroup(name);
        else if (objectType == FaultTreeModel.ObjectType.MARKOVMODEL)
            return FindMarkovModel(name);
        else if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL)
            return FindFailureModel(name);
        else if (objectType == FaultTreeModel.ObjectType.GENERICPARAMETER)
            return FindGenericParameter(name);
        else if (objectType == FaultTreeModel.ObjectType.GENERICDATAGROUP)
            return FindGenericDataGroup(name);
        else if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAP)
            return FindLibraryBitmap(name);
        else if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
            return FindLibraryBitmapType(name);
        else if (objectType == FaultTreeModel.ObjectType.PDBLOCK)
            return FindPdBlock(name);
        else if (objectType == FaultTreeModel.ObjectType.PDDERATING)
            return FindPdDerating(name);
        else if (objectType == FaultTreeModel.ObjectType.PDTASK)
            return FindPdTask(name);
        else if (objectType == FaultTreeModel.ObjectType.PDUSERDEFAULT)
            return FindTagIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.FMBLOCK)
            return FindFmBlockIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.FMMODE)
            return FindFmModeIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.FMSEVERITY)
            return FindFmSeverityIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.FMAPPORT)
            return FindFmApPortIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.FMPHRASE)
            return FindFmPhraseIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.GATE)
            return FindGateIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
            return FindPrimaryEventIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.FTLABEL)
            return FindFtLabelIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.ETLABEL)
            return FindEtLabelIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.WEIBULLSET)
            return FindWeibullSet(name);
        else if (objectType == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
            return FindWeibullSetType(name);
        else if (objectType == FaultTreeModel.ObjectType.PSEUDOGATE)
            return FindPseudoGateIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.PSEUDOEVENT)
            return FindPseudoEventIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.PSEUDOMODEL)
            return FindPseudoModelIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDPSEUDOGATE)
            return FindRbdPseudoGateIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.RBDPSEUDOEVENT)
            return FindRbdPseudoEventIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.GROWTHSET)
            return FindGrowthSet(name);
        else if (objectType == FaultTreeModel.ObjectType.GROWTHSETTYPE)
            return FindGrowthSetType(name);
        else if (objectType == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
            return FindAllocationBlock(name);
        else if (objectType == FaultTreeModel.ObjectType.SSACLASSIFICATION)
            return FindSsaClassificationIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
            return FindSsaDetectionMethodIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
            return FindSsaDetectionMethodTypeIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSADOCUMENT)
            return FindSsaDocumentIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
            return FindSsaDocumentGroupIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAEFFECT)
            return FindSsaEffectIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
            return FindSsaEffectTypeIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAENVIRONMENT)
            return FindSsaEnvironmentIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAFAILURE)
            return FindSsaFailureIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAFUNCTION)
            return FindSsaFunctionIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAPHASE)
            return FindSsaPhaseIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAPHRASE)
            return FindSsaPhraseIndex(name);
        else if (objectType == FaultTreeModel.ObjectType.SSAPHRASETYPE)
            return FindSsaPhraseTypeIndex(name);

        // Reached for any ObjectType value with no branch above, such as one that ResolveId
        // handles but this chain does not list.
        return -1;
    }
    /// <summary>
    /// Linear, case-insensitive search over every item of one type, returning the first index whose
    /// GetName result matches. Example: if GetName yields "Pump" at 0 and "Valve" at 1, searching
    /// "VALVE" returns 1, and a second "valve" at index 2 would never be reached.
    /// </summary>
    public int IndexOfName(FaultTreeModel.ObjectType objectType, string name)
    {
        // CountItems is evaluated again before every pass, so each iteration re-dispatches on
        // objectType. For a type that CountItems does not handle it returns 0, the loop body never
        // runs, and the result is -1.
        for (int i = 0; i < CountItems(objectType); i++)
        {
            // Matching uses the identifier that GetName reads under mode Identifier, not the value
            // from GetLabel or GetText, so two items can look alike by label and still be told
            // apart here.
            string itemName = GetName(objectType, i);
            // With ignoreCase true and CurrentCulture, the result can depend on the running
            // thread's culture for letters whose case rules differ by culture. string.Compare
            // treats two nulls as equal, so a null name matches the first item whose identifier is
            // also null.
            if (string.Compare(itemName, name, true,
                System.Globalization.CultureInfo.CurrentCulture) == 0)
                return i;
        }
        // Returned when no identifier matches or the type has no items.
        return -1;
    }
    /// <summary>
    /// Dispatches to the per-type count method. PROJECT is fixed at 1, which matches
    /// ResolveSecondaryId giving it index 0.
    /// </summary>
    public int CountItems(FaultTreeModel.ObjectType objectType)
    {
        if (objectType == FaultTreeModel.ObjectType.PROJECT)
            return 1;
        else if (objectType == FaultTreeModel.ObjectType.RBDBLOCK)
            return RbdBlockCount();
        else if (objectType == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
            return RbdRepeatBlockCount();
        else if (objectType == FaultTreeModel.ObjectType.RBDNODE)
            return RbdNodeCount();
        else if (objectType == FaultTreeModel.ObjectType.RBDCONNECTION)
            return RbdConnectionCount();
        else if (objectType == FaultTreeModel.ObjectType.RBDLABEL)
            return RbdLabelCount();

        else if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
            return PrimaryEventGroupCount();
        else if (objectType == FaultTreeModel.ObjectType.CCFMODELGROUP)
            return CcfModelGroupCount();
        else if (objectType == FaultTreeModel.ObjectType.CCFMODEL)
            return CcfModelCount();
        else if (objectType == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
            return EtColumnHeaderCount();
        else if (objectType == FaultTreeModel.ObjectType.ETBRANCH)
            return EtBranchCount();
        else if (objectType == FaultTreeModel.ObjectType.CONSEQUENCE)
            return ConsequenceCount();
        else if (objectType == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
            return MarkovModelGroupCount();
        else if (objectType == FaultTreeModel.ObjectType.MARKOVMODEL)
            return MarkovModelCount();
        else if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL)
            return FailureModelCount();
        else if (objectType == FaultTreeModel.ObjectType.GENERICPARAMETER)
            return GenericParameterCount();
        else if (objectType == FaultTreeModel.ObjectType.GENERICDATAGROUP)
            return GenericDataGroupCount();
        else if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAP)
            return LibraryBitmapCount();
        else if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
            return LibraryBitmapTypeCount();
        else if (objectType == FaultTreeModel.ObjectType.PDBLOCK)
            return PdBlockCount();
        else if (objectType == FaultTreeModel.ObjectType.PDDERATING)
            return PdDeratingCount();
        else if (objectType == FaultTreeModel.ObjectType.PDTASK)
            return PdTaskCount();
        else if (objectType == FaultTreeModel.ObjectType.PDUSERDEFAULT)
            return PdUserDefaultCount();
        else if (objectType == FaultTreeModel.ObjectType.FMBLOCK)
            return FmBlockCount();
        else if (objectType == FaultTreeModel.ObjectType.FMMODE)
            return FmModeCount();
        else if (objectType == FaultTreeModel.ObjectType.FMSEVERITY)
            return FmSeverityCount();
        else if (objectType == FaultTreeModel.ObjectType.FMAPPORT)
            return FmApPortCount();
        else if (objectType == FaultTreeModel.ObjectType.FMPHRASE)
            return FmPhraseCount();
        else if (objectType == FaultTreeModel.ObjectType.GATE)
            return GateCount();
        else if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
            return PrimaryEventCount();
        else if (objectType == FaultTreeModel.ObjectType.FTLABEL)
            return FtLabelCount();
        else if (objectType == FaultTreeModel.ObjectType.ETLABEL)
            return EtLabelCount();
        else if (objectType == FaultTreeModel.ObjectType.WEIBULLSET)
            return WeibullSetCount();
        else if (objectType == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
            return WeibullSetTypeCount();
        else if (objectType == FaultTreeModel.ObjectType.PSEUDOGATE)
            return PseudoGateCount();
        else if (objectType == FaultTreeModel.ObjectType.PSEUDOEVENT)
            return PseudoEventCount();
        else if (objectType == FaultTreeModel.ObjectType.PSEUDOMODEL)
            return PseudoModelCount();
        else if (objectType == FaultTreeModel.ObjectType.RBDPSEUDOGATE)
            return RbdPseudoGateCount();
        else if (objectType == FaultTreeModel.ObjectType.RBDPSEUDOEVENT)
            return RbdPseudoEventCount();
        else if (objectType == FaultTreeModel.ObjectType.GROWTHSET)
            return GrowthSetCount();
        else if (objectType == FaultTreeModel.ObjectType.GROWTHSETTYPE)
            return GrowthSetTypeCount();
        else if (objectType == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
            return AllocationBlockCount();
        else if (objectType == FaultTreeModel.ObjectType.SSACLASSIFICATION)
            return SsaClassificationCount();
        else if (objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
            return SsaDetectionMethodCount();
        else if (objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
            return SsaDetectionMethodTypeCount();
        else if (objectType == FaultTreeModel.ObjectType.SSADOCUMENT)
            return SsaDocumentCount();
        else if (objectType == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
            return SsaDocumentGroupCount();
        else if (objectType == FaultTreeModel.ObjectType.SSAEFFECT)
            return SsaEffectCount();
        else if (objectType == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
            return SsaEffectTypeCount();
        else if (objectType == FaultTreeModel.ObjectType.SSAENVIRONMENT)
            return SsaEnvironmentCount();
        else if (objectType == FaultTreeModel.ObjectType.SSAFAILURE)
            return SsaFailureCount();
        else if (objectType == FaultTreeModel.ObjectType.SSAFUNCTION)
            return SsaFunctionCount();
        else if (objectType == FaultTreeModel.ObjectType.SSAPHASE)
            return SsaPhaseCount();
        else if (objectType == FaultTreeModel.ObjectType.SSAPHRASE)
            return SsaPhraseCount();
        else if (objectType == FaultTreeModel.ObjectType.SSAPHRASETYPE)
            return SsaPhraseTypeCount();

        // 0 for types with no branch, so loops bounded by CountItems, such as the one in
        // IndexOfName, do nothing for them rather than failing.
        return 0;
    }
    /// <summary>
    /// Each getter here follows one pattern: it builds a fresh TreeEntry3, calls SyncProperty with
    /// true and its own mode, and returns the single entry field that mode uses. The other fields
    /// keep whatever new TreeEntry3() gave them and are ignored.
    /// </summary>
    public string GetLabel(FaultTreeModel.ObjectType objectType, int index)
    {
        TreeEntry3 entry = new TreeEntry3();
        // The label is read with Label, the same mode SetLabel writes with.
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.Label, true, ref entry);
        // Label, identifier and text all come back in entry.Name, so the AccessMode passed is the
        // only thing that tells them apart.
        return entry.Name;
    }
    /// <summary>
    /// Returns the identifier. IndexOfName compares against this value, so every name search by
    /// type depends on it.
    /// </summary>
    public string GetName(FaultTreeModel.ObjectType objectType, int index)
    {
        TreeEntry3 entry = new TreeEntry3();
        // The name is read with Identifier.
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.Identifier, true, ref entry);
        return entry.Name;
    }
    /// <summary>
    /// Differs from GetLabel and GetName only in the mode passed to SyncProperty. The result still
    /// arrives in entry.Name.
    /// </summary>
    public string GetText(FaultTreeModel.ObjectType objectType, int index)
    {
        TreeEntry3 entry = new TreeEntry3();
        // The text is read with Text, and it also comes back through entry.Name.
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.Text, true, ref entry);
        return entry.Name;
    }
    /// <summary>
    /// The integer value is carried in entry.Order, under mode IntValue.
    /// </summary>
    public int GetIntValue(FaultTreeModel.ObjectType objectType, int index)
    {
        // Because the entry is new, Order starts with whatever value the TreeEntry3 constructor
        // gives it. If SyncProperty does not fill Order for some type, the caller gets that
        // starting value and no error is raised.
        TreeEntry3 entry = new TreeEntry3();
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.IntValue, true, ref entry);
        return entry.Order;
    }
    /// <summary>
    /// The value set is read through entry.Details under mode ValueSet.
    /// </summary>
    public SearchState GetValueSet(FaultTreeModel.ObjectType objectType, int index)
    {
        TreeEntry3 entry = new TreeEntry3();
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.ValueSet, true, ref entry);
        // Because the entry is local, the SearchState returned is either the one new TreeEntry3()
        // set up or one that SyncProperty placed in Details.
        return entry.Details;
    }
    /// <summary>
    /// GetNumber and GetSecondaryNumber both return entry.Amount. Only the mode, Number or SecondaryNumber,
    /// picks which stored number is read.
    /// </summary>
    public double GetNumber(FaultTreeModel.ObjectType objectType, int index)
    {
        TreeEntry3 entry = new TreeEntry3();
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.Number, true, ref entry);
        return entry.Amount;
    }
    /// <summary>
    /// Example: SetNumber(t, i, 2.5) and then SetSecondaryNumber(t, i, 7.0) both pass their value
    /// through entry.Amount. GetNumber(t, i) and GetSecondaryNumber(t, i) then read under their own
    /// modes, so each returns its own value only as far as SyncProperty keeps the two modes apart.
    /// </summary>
    public double GetSecondaryNumber(FaultTreeModel.ObjectType objectType, int index)
    {
        TreeEntry3 entry = new TreeEntry3();
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.SecondaryNumber, true, ref entry);
        return entry.Amount;
    }

    /// <summary>
    /// Maps an object type to one of five rate-unit properties on the model. Types in the same
    /// group read the same property, so they always report the same unit as each other. Any type
    /// not listed falls through to ENARY.
    /// </summary>
    public AnalysisState.RateUnit GetItemKind(FaultTreeModel.ObjectType objectType)
    {
        if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL ||
            objectType == FaultTreeModel.ObjectType.GENERICPARAMETER ||
            objectType == FaultTreeModel.ObjectType.GATE ||
            objectType == FaultTreeModel.ObjectType.RBDBLOCK ||
            objectType == FaultTreeModel.ObjectType.MARKOVMODEL)
        {
            // Failure models, generic parameters, gates, RBD blocks and Markov models all share
            // this one RateUnit property.
            return RateUnit;
        }
        else if (objectType == FaultTreeModel.ObjectType.PDBLOCK ||
            objectType == FaultTreeModel.ObjectType.PDTASK)
        {
            // PD blocks and PD tasks share RateUnit2.
            return RateUnit2;
        }
        else if (objectType == FaultTreeModel.ObjectType.FMBLOCK ||
            objectType == FaultTreeModel.ObjectType.FMMODE)
        {
            // FM blocks and FM modes share RateUnit3.
            return RateUnit3;
        }
        else if (objectType == FaultTreeModel.ObjectType.SSACLASSIFICATION ||
            objectType == FaultTreeModel.ObjectType.SSAFAILURE)
        {
            // SSA classifications and failures get RateUnit5. It is tested before RateUnit4, so
            // the property suffixes do not follow branch order; go by the code, not the number.
            return RateUnit5;
        }
        else if (objectType == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
        {
            // Only allocation blocks use RateUnit4.
            return RateUnit4;
        }
        // Every other type gets ENARY. This includes PROJECT and every SSA kind except
        // classification and failure.
        return AnalysisState.RateUnit.ENARY;
    }
    /// <summary>
    /// A narrower mapping than GetItemKind. Only failure models and generic parameters (RateMode)
    /// and PD blocks and tasks (RateMode2) have a scope property. Gates, RBD blocks, Markov models,
    /// FM types, SSA types and allocation blocks have a unit in GetItemKind but get Ungrouped here.
    /// </summary>
    public AnalysisState.RateMode GetItemScope(FaultTreeModel.ObjectType objectType)
    {
        if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL ||
            objectType == FaultTreeModel.ObjectType.GENERICPARAMETER)
        {
            return RateMode;
        }
        else if (objectType == FaultTreeModel.ObjectType.PDBLOCK ||
            objectType == FaultTreeModel.ObjectType.PDTASK)
        {
            return RateMode2;
        }
        // Ungrouped is the result for every type not named in the two branches above.
        return AnalysisState.RateMode.Ungrouped;
    }

    /// <summary>
    /// Index -1 is handled without SyncProperty. FMBLOCK returns ConfigNode, FMMODE returns
    /// FmModeNode, and every other type returns null. Any other index is looked up through the Node
    /// mode.
    /// </summary>
    public TreeNode GetTreeNode(FaultTreeModel.ObjectType objectType, int index)
    {
        // Created before the -1 check, so the entry goes unused on that path.
        TreeEntry3 entry = new TreeEntry3();
        // -1 is also the no-match result of ResolveId, ResolveSecondaryId and IndexOfName. Passing
        // such a result straight in therefore returns one of the two fixed nodes or null, and
        // never reaches SyncProperty.
        if (index == -1)
        {
            if (objectType == FaultTreeModel.ObjectType.FMBLOCK)
                return ConfigNode;
            else if (objectType == FaultTreeModel.ObjectType.FMMODE)
                return FmModeNode;

            // Null for -1 on any type other than FMBLOCK and FMMODE, so callers that may pass -1
            // need a null check.
            return null;
        }
        // For an ordinary index, the node comes from the entry filled under mode Node.
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.Node, true, ref entry);
        // Other negative values and indexes past CountItems are not screened here; they reach
        // SyncProperty as given.
        return entry.Node;
    }
    /// <summary>
    /// The item state travels in entry.Kind under mode ItemState.
    /// </summary>
    public FaultTreeModel.ItemKind GetItemState(FaultTreeModel.ObjectType objectType, int index)
    {
        TreeEntry3 entry = new TreeEntry3();
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.ItemState, true, ref entry);
        // Kind is returned as SyncProperty left it, or with the constructor's value if
        // SyncProperty did not set it.
        return entry.Kind;
    }
    /// <summary>
    /// Each setter mirrors its getter. It builds a fresh entry, fills only the field for its mode,
    /// and calls SyncProperty with false and the same mode the getter reads with. Every other field
    /// keeps its constructed value, so only the field that matches the mode carries data from the
    /// caller.
    /// </summary>
    public void SetLabel(FaultTreeModel.ObjectType objectType, int index, string text)
    {
        TreeEntry3 entry = new TreeEntry3();
        // Name also carries text in SetText, so the mode passed next is what keeps a label apart
        // from text.
        entry.Name = text;
        // Label matches GetLabel, so a label that is set can be read back with GetLabel.
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.Label, false, ref entry);
    }
    /// <summary>
    /// Writes under Text, the mode GetText reads with, so a value stored here is read back with
    /// GetText and not with GetLabel.
    /// </summary>
    public void SetText(FaultTreeModel.ObjectType objectType, int index, string text)
    {
        TreeEntry3 entry = new TreeEntry3();
        entry.Name = text;
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.Text, false, ref entry);
    }
    public void SetIntValue(FaultTreeModel.ObjectType objectType, int index, int value)
    {
        TreeEntry3 entry = new TreeEntry3();
        // The int goes into entry.Order, the same field GetIntValue returns.
        entry.Order = value;
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.IntValue, false, ref entry);
    }
    public void SetValueSet(FaultTreeModel.ObjectType objectType, int index, SearchState valueSet)
    {
        TreeEntry3 entry = new TreeEntry3();
        // CopyFrom is called on entry.Details directly, so this relies on new TreeEntry3() leaving
        // Details non-null. The valueSet reference itself is not stored in the entry.
        entry.Details.CopyFrom(valueSet);
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.ValueSet, false, ref entry);
    }
    public void SetNumber(FaultTreeModel.ObjectType objectType, int index, double value)
    {
        TreeEntry3 entry = new TreeEntry3();
        // Amount is the single double field that both numeric modes share.
        entry.Amount = value;
        // Number matches GetNumber.
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.Number, false, ref entry);
    }
    public void SetSecondaryNumber(FaultTreeModel.ObjectType objectType, int index, double value)
    {
        TreeEntry3 entry = new TreeEntry3();
        entry.Amount = value;
        // SecondaryNumber matches GetSecondaryNumber. Both setters use entry.Amount, so the mode is the only
        // thing that separates the two numbers.
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.SecondaryNumber, false, ref entry);
    }

    /// <summary>
    /// Unlike GetTreeNode, this method has no -1 branch. Index -1 is handed to SyncProperty along
    /// with the node instead of being redirected to ConfigNode or FmModeNode here.
    /// </summary>
    public void SetTreeNode(FaultTreeModel.ObjectType objectType, int index, TreeNode node)
    {
        TreeEntry3 entry = new TreeEntry3();
        // node is carried in entry.Node, the same field GetTreeNode returns for indexes other than
        // -1.
        entry.Node = node;
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.Node, false, ref entry);
    }
    public void SetItemState(FaultTreeModel.ObjectType objectType, int index, FaultTreeModel.ItemKind kind)
    {
        TreeEntry3 entry = new TreeEntry3();
        // The state is written through entry.Kind, the field GetItemState reads back.
        entry.Kind = kind;
        // ItemState matches GetItemState.
        SyncProperty(objectType, index, FaultTreeModel.AccessMode.ItemState, false, ref entry);
    }
}
