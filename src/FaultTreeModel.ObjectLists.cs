/*
 * Keeps the model's named object lists and the operations on them. For each kind of object there
 * is a small set of methods: one appends a new item built from a name and returns its position,
 * one reports the count, one fetches an item by position with a cast to its class, and one finds
 * the first position whose name matches case-insensitively under the current culture. CopyObject
 * uses the same fetchers on two models to copy one object's contents onto an existing object
 * chosen by kind and position. The SelectObject overloads open a modal selection dialog and hand
 * back the chosen slot, or a default one when the dialog is not confirmed. Positions are plain
 * list indices, so the Add return value, the Get index and the Find result all share one
 * numbering.
 */
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
internal partial class FaultTreeModel
{
	/// <summary>
	/// Copies the contents of one object of source into the object of the same kind already held by
	/// this model. objectType picks the list, sourceIndex picks the template in source and index
	/// picks the target here. The target receives the data through its own CopyFrom, so the object
	/// reference stored in this model's list stays the same. Both indices must already be valid in
	/// their lists, because each getter indexes without a bounds check. Source and this model may
	/// be the same instance, for example to copy item 2 onto item 5 of one list.
	/// </summary>
	private void CopyObject(FaultTreeModel.ObjectType objectType, int index, FaultTreeModel source, int sourceIndex)
	{
		// PROJECT ignores both indices and copies the whole source model into this one through the
		// model-level CopyFrom.
		if (objectType == FaultTreeModel.ObjectType.PROJECT)
		{
			this.CopyFrom(source);
		}
		else
		{
			if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
			{
				// Every branch has the same shape: fetch from this model, fetch from source, then
				// copy. A new kind is supported by adding one more branch that uses the getter
				// pair for its list.
				TreeItem2 target = this.GetPrimaryEventGroup(index);
				TreeItem2 template = source.GetPrimaryEventGroup(sourceIndex);
				target.CopyFrom(template);
			}
			else
			{
				if (objectType == FaultTreeModel.ObjectType.CCFMODELGROUP)
				{
					ProjectItem target = this.GetCcfModelGroup(index);
					ProjectItem template = source.GetCcfModelGroup(sourceIndex);
					target.CopyFrom(template);
				}
				else
				{
					if (objectType == FaultTreeModel.ObjectType.CCFMODEL)
					{
						ComponentSpec target = this.GetCcfModel(index);
						ComponentSpec template = source.GetCcfModel(sourceIndex);
						target.CopyFrom(template);
					}
					else
					{
						if (objectType == FaultTreeModel.ObjectType.ETCOLUMNHEADER)
						{
							// ETCOLUMNHEADER reads Collection28 through its getters; the getters
							// hide the field names, so the pairing of kind to list lives only in
							// these getter calls.
							EventSequence target = this.GetEtColumnHeader(index);
							EventSequence template = source.GetEtColumnHeader(sourceIndex);
							target.CopyFrom(template);
						}
						else
						{
							if (objectType == FaultTreeModel.ObjectType.ETBRANCH)
							{
								EventNode target = this.GetEtBranch(index);
								EventNode template = source.GetEtBranch(sourceIndex);
								target.CopyFrom(template);
							}
							else
							{
								if (objectType == FaultTreeModel.ObjectType.CONSEQUENCE)
								{
									ItemSettings target = this.GetConsequence(index);
									ItemSettings template = source.GetConsequence(sourceIndex);
									target.CopyFrom(template);
								}
								else
								{
									if (objectType == FaultTreeModel.ObjectType.MARKOVMODEL)
									{
										// MarkovModel is the only class here that its Add method
										// ties to an owning model with SetOwner. This branch
										// copies into a model that is already in the list and does
										// not call SetOwner itself.
										MarkovModel target = this.GetMarkovModel(index);
										MarkovModel template = source.GetMarkovModel(sourceIndex);
										target.CopyFrom(template);
									}
									else
									{
										if (objectType == FaultTreeModel.ObjectType.MARKOVMODELGROUP)
										{
											TreeItemData2 target = this.GetMarkovModelGroup(index);
											TreeItemData2 template = source.GetMarkovModelGroup(sourceIndex);
											target.CopyFrom(template);
										}
										else
										{
											if (objectType == FaultTreeModel.ObjectType.FAILUREMODEL)
											{
												RuleGroup target = this.GetFailureModel(index);
												RuleGroup template = source.GetFailureModel(sourceIndex);
												target.CopyFrom(template);
											}
											else
											{
												if (objectType == FaultTreeModel.ObjectType.GENERICPARAMETER)
												{
													ReliabilityParameter target = this.GetGenericParameter(index);
													ReliabilityParameter template = source.GetGenericParameter(sourceIndex);
													target.CopyFrom(template);
												}
												else
												{
													if (objectType == FaultTreeModel.ObjectType.GENERICDATAGROUP)
													{
														TreeEntry target = this.GetGenericDataGroup(index);
														TreeEntry template = source.GetGenericDataGroup(sourceIndex);
														target.CopyFrom(template);
													}
													else
													{
														if (objectType == FaultTreeModel.ObjectType.RBDBLOCK)
														{
															ComponentRecord target = this.GetRbdBlock(index);
															ComponentRecord template = source.GetRbdBlock(sourceIndex);
															target.CopyFrom(template);
														}
														else
														{
															if (objectType == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
															{
																SeriesItem target = this.GetRbdRepeatBlock(index);
																SeriesItem template = source.GetRbdRepeatBlock(sourceIndex);
																target.CopyFrom(template);
															}
															else
															{
																if (objectType == FaultTreeModel.ObjectType.RBDNODE)
																{
																	CurveItem target = this.GetRbdNode(index);
																	CurveItem template = source.GetRbdNode(sourceIndex);
																	target.CopyFrom(template);
																}
																else
																{
																	if (objectType == FaultTreeModel.ObjectType.RBDCONNECTION)
																	{
																		SectionLayout target = this.GetRbdConnection(index);
																		SectionLayout template = source.GetRbdConnection(sourceIndex);
																		target.CopyFrom(template);
																	}
																	else
																	{
																		if (objectType == FaultTreeModel.ObjectType.RBDLABEL)
																		{
																			TextAnnotation target = this.GetRbdLabel(index);
																			TextAnnotation template = source.GetRbdLabel(sourceIndex);
																			target.CopyFrom(template);
																		}
																		else
																		{
																			if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAP)
																			{
																				ImageItem target = this.GetLibraryBitmap(index);
																				ImageItem template = source.GetLibraryBitmap(sourceIndex);
																				target.CopyFrom(template);
																			}
																			else
																			{
																				if (objectType == FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE)
																				{
																					TreeItem target = this.GetLibraryBitmapType(index);
																					TreeItem template = source.GetLibraryBitmapType(sourceIndex);
																					target.CopyFrom(template);
																				}
																				else
																				{
																					if (objectType == FaultTreeModel.ObjectType.PDBLOCK)
																					{
																						// PDBLOCK is paired with the RbdBlock class and
																						// Collection10, while RBDBLOCK above uses
																						// ComponentRecord. The ObjectType names and the
																						// class names do not line up, so go by the getter
																						// when matching a kind to its class.
																						RbdBlock target = this.GetPdBlock(index);
																						RbdBlock template = source.GetPdBlock(sourceIndex);
																						target.CopyFrom(template);
																					}
																					else
																					{
																						if (objectType == FaultTreeModel.ObjectType.PDDERATING)
																						{
																							StressItem target = this.GetPdDerating(index);
																							StressItem template = source.GetPdDerating(sourceIndex);
																							target.CopyFrom(template);
																						}
																						else
																						{
																							if (objectType == FaultTreeModel.ObjectType.PDTASK)
																							{
																								PdTask target = this.GetPdTask(index);
																								PdTask template = source.GetPdTask(sourceIndex);
																								target.CopyFrom(template);
																							}
																							else
																							{
																								if (objectType == FaultTreeModel.ObjectType.PDUSERDEFAULT)
																								{
																									PdUserDefault target = this.GetPdUserDefault(index);
																									PdUserDefault template = source.GetPdUserDefault(sourceIndex);
																									target.CopyFrom(template);
																								}
																								else
																								{
																									if (objectType == FaultTreeModel.ObjectType.FMBLOCK)
																									{
																										// FMBLOCK, FMMODE, FMSEVERITY, FMAPPORT and FMPHRASE
																										// are read through GetFmBlock, GetFmMode, GetFmSeverity,
																										// GetFmApPort and GetFmPhrase, whose lists are not
																										// shown here. When adding a type, pair its
																										// ObjectType value with the getter that returns the
																										// same item class.
																										ModelData target = this.GetFmBlock(index);
																										ModelData template = source.GetFmBlock(sourceIndex);
																										target.CopyFrom(template);
																									}
																									else
																									{
																										if (objectType == FaultTreeModel.ObjectType.FMMODE)
																										{
																											FmMode target = this.GetFmMode(index);
																											FmMode template = source.GetFmMode(sourceIndex);
																											target.CopyFrom(template);
																										}
																										else
																										{
																											if (objectType == FaultTreeModel.ObjectType.FMSEVERITY)
																											{
																												ReportNode target = this.GetFmSeverity(index);
																												ReportNode template = source.GetFmSeverity(sourceIndex);
																												target.CopyFrom(template);
																											}
																											else
																											{
																												if (objectType == FaultTreeModel.ObjectType.FMAPPORT)
																												{
																													ItemGroup target = this.GetFmApPort(index);
																													ItemGroup template = source.GetFmApPort(sourceIndex);
																													target.CopyFrom(template);
																												}
																												else
																												{
																													if (objectType == FaultTreeModel.ObjectType.FMPHRASE)
																													{
																														DescriptionEntry target = this.GetFmPhrase(index);
																														DescriptionEntry template = source.GetFmPhrase(sourceIndex);
																														target.CopyFrom(template);
																													}
																													else
																													{
																														if (objectType == FaultTreeModel.ObjectType.GATE)
																														{
																															LogicGate target = this.GetGate(index);
																															LogicGate template = source.GetGate(sourceIndex);
																															target.CopyFrom(template);
																														}
																														else
																														{
																															if (objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
																															{
																																EventData target = this.GetPrimaryEvent(index);
																																EventData template = source.GetPrimaryEvent(sourceIndex);
																																target.CopyFrom(template);
																															}
																															else
																															{
																																if (objectType == FaultTreeModel.ObjectType.FTLABEL)
																																{
																																	Annotation3 target = this.GetFtLabel(index);
																																	Annotation3 template = source.GetFtLabel(sourceIndex);
																																	target.CopyFrom(template);
																																}
																																else
																																{
																																	if (objectType == FaultTreeModel.ObjectType.ETLABEL)
																																	{
																																		Annotation target = this.GetEtLabel(index);
																																		Annotation template = source.GetEtLabel(sourceIndex);
																																		target.CopyFrom(template);
																																	}
																																	else
																																	{
																																		// WEIBULLSET, WEIBULLSETTYPE and GROWTHSETTYPE are
																																		// matched by Title, name and Id in their Find
																																		// methods. Copying here goes by position only, so
																																		// those fields play no part in choosing the objects.
																																		if (objectType == FaultTreeModel.ObjectType.WEIBULLSET)
																																		{
																																			WeibullAnalysis target = this.GetWeibullSet(index);
																																			WeibullAnalysis template = source.GetWeibullSet(sourceIndex);
																																			target.CopyFrom(template);
																																		}
																																		else
																																		{
																																			if (objectType == FaultTreeModel.ObjectType.WEIBULLSETTYPE)
																																			{
																																				TreeEntry2 target = this.GetWeibullSetType(index);
																																				TreeEntry2 template = source.GetWeibullSetType(sourceIndex);
																																				target.CopyFrom(template);
																																			}
																																			else
																																			{
																																				if (objectType == FaultTreeModel.ObjectType.GROWTHSET)
																																				{
																																					ReliabilityAnalysis target = this.GetGrowthSet(index);
																																					ReliabilityAnalysis template = source.GetGrowthSet(sourceIndex);
																																					target.CopyFrom(template);
																																				}
																																				else
																																				{
																																					if (objectType == FaultTreeModel.ObjectType.GROWTHSETTYPE)
																																					{
																																						LabelItem target = this.GetGrowthSetType(index);
																																						LabelItem template = source.GetGrowthSetType(sourceIndex);
																																						target.CopyFrom(template);
																																					}
																																					else
																																					{
																																						if (objectType == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
																																						{
																																							EventParameters target = this.GetAllocationBlock(index);
																																							EventParameters template = source.GetAllocationBlock(sourceIndex);
																																							target.CopyFrom(template);
																																						}
																																						else
																																						{
																																							if (objectType == FaultTreeModel.ObjectType.PSEUDOGATE)
																																							{
																																								EventTreeBranch target = this.GetPseudoGate(index);
																																								EventTreeBranch template = source.GetPseudoGate(sourceIndex);
																																								target.CopyFrom(template);
																																							}
																																							else
																																							{
																																								if (objectType == FaultTreeModel.ObjectType.PSEUDOEVENT)
																																								{
																																									FaultTreeNode target = this.GetPseudoEvent(index);
																																									FaultTreeNode template = source.GetPseudoEvent(sourceIndex);
																																									target.CopyFrom(template);
																																								}
																																								else
																																								{
																																									if (objectType == FaultTreeModel.ObjectType.PSEUDOMODEL)
																																									{
																																										Channel target = this.GetPseudoModel(index);
																																										Channel template = source.GetPseudoModel(sourceIndex);
																																										target.CopyFrom(template);
																																									}
																																									else
																																									{
																																										if (objectType == FaultTreeModel.ObjectType.RBDPSEUDOGATE)
																																										{
																																											Block target = this.GetRbdPseudoGate(index);
																																											Block template = source.GetRbdPseudoGate(sourceIndex);
																																											target.CopyFrom(template);
																																										}
																																										else
																																										{
																																											if (objectType == FaultTreeModel.ObjectType.RBDPSEUDOEVENT)
																																											{
																																												BlockGroup target = this.GetRbdPseudoEvent(index);
																																												BlockGroup template = source.GetRbdPseudoEvent(sourceIndex);
																																												target.CopyFrom(template);
																																											}
																																											else
																																											{
																																												if (objectType == FaultTreeModel.ObjectType.SSACLASSIFICATION)
																																												{
																																													CacheEntry target = this.GetSsaClassification(index);
																																													CacheEntry template = source.GetSsaClassification(sourceIndex);
																																													target.CopyFrom(template);
																																												}
																																												else
																																												{
																																													if (objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHOD)
																																													{
																																														ProjectTreeItem target = this.GetSsaDetectionMethod(index);
																																														ProjectTreeItem template = source.GetSsaDetectionMethod(sourceIndex);
																																														target.CopyFrom(template);
																																													}
																																													else
																																													{
																																														if (objectType == FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE)
																																														{
																																															ItemRecord target = this.GetSsaDetectionMethodType(index);
																																															ItemRecord template = source.GetSsaDetectionMethodType(sourceIndex);
																																															target.CopyFrom(template);
																																														}
																																														else
																																														{
																																															if (objectType == FaultTreeModel.ObjectType.SSADOCUMENT)
																																															{
																																																FolderItem target = this.GetSsaDocument(index);
																																																FolderItem template = source.GetSsaDocument(sourceIndex);
																																																target.CopyFrom(template);
																																															}
																																															else
																																															{
																																																if (objectType == FaultTreeModel.ObjectType.SSADOCUMENTGROUP)
																																																{
																																																	TreeItemRecord target = this.GetSsaDocumentGroup(index);
																																																	TreeItemRecord template = source.GetSsaDocumentGroup(sourceIndex);
																																																	target.CopyFrom(template);
																																																}
																																																else
																																																{
																																																	if (objectType == FaultTreeModel.ObjectType.SSAEFFECT)
																																																	{
																																																		IntervalItem target = this.GetSsaEffect(index);
																																																		IntervalItem template = source.GetSsaEffect(sourceIndex);
																																																		target.CopyFrom(template);
																																																	}
																																																	else
																																																	{
																																																		if (objectType == FaultTreeModel.ObjectType.SSAEFFECTTYPE)
																																																		{
																																																			SsaEffectType target = this.GetSsaEffectType(index);
																																																			SsaEffectType template = source.GetSsaEffectType(sourceIndex);
																																																			target.CopyFrom(template);
																																																		}
																																																		else
																																																		{
																																																			if (objectType == FaultTreeModel.ObjectType.SSAENVIRONMENT)
																																																			{
																																																				ScalarItem target = this.GetSsaEnvironment(index);
																																																				ScalarItem template = source.GetSsaEnvironment(sourceIndex);
																																																				target.CopyFrom(template);
																																																			}
																																																			else
																																																			{
																																																				if (objectType == FaultTreeModel.ObjectType.SSAFAILURE)
																																																				{
																																																					EventNode2 target = this.GetSsaFailure(index);
																																																					EventNode2 template = source.GetSsaFailure(sourceIndex);
																																																					target.CopyFrom(template);
																																																				}
																																																				else
																																																				{
																																																					if (objectType == FaultTreeModel.ObjectType.SSAFUNCTION)
																																																					{
																																																						ModelNodeData target = this.GetSsaFunction(index);
																																																						ModelNodeData template = source.GetSsaFunction(sourceIndex);
																																																						target.CopyFrom(template);
																																																					}
																																																					else
																																																					{
																																																						if (objectType == FaultTreeModel.ObjectType.SSAPHASE)
																																																						{
																																																							ReportItem target = this.GetSsaPhase(index);
																																																							ReportItem template = source.GetSsaPhase(sourceIndex);
																																																							target.CopyFrom(template);
																																																						}
																																																						else
																																																						{
																																																							if (objectType == FaultTreeModel.ObjectType.SSAPHRASE)
																																																							{
																																																								NodeData target = this.GetSsaPhrase(index);
																																																								NodeData template = source.GetSsaPhrase(sourceIndex);
																																																								target.CopyFrom(template);
																																																							}
																																																							else
																																																							{
																																																								// SSAPHRASETYPE is the last kind tested. An
																																																								// ObjectType that matches no branch falls out of the
																																																								// chain with nothing copied and no error, so an
																																																								// unhandled kind is a silent no-op until a branch is
																																																								// added here.
																																																								if (objectType == FaultTreeModel.ObjectType.SSAPHRASETYPE)
																																																								{
																																																									TreeItemData target = this.GetSsaPhraseType(index);
																																																									TreeItemData template = source.GetSsaPhraseType(sourceIndex);
																																																									target.CopyFrom(template);
																																																								}
																																																							}
																																																						}
																																																					}
																																																				}
																																																			}
																																																		}
																																																	}
																																																}
																																															}
																																														}
																																													}
																																												}
																																											}
																																										}
																																									}
																																								}
																																							}
																																						}
																																					}
																																				}
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Offers every object kind (FilterMode.All) and passes -1 as linkedId; ShowObjectSelection
	/// turns the dialog result into a slot.
	/// </summary>
	public ObjectSlot SelectObject(ObjectSlot slot)
	{
		return this.ShowObjectSelection(slot, ObjectSelectionForm.FilterMode.All, -1);
	}

	/// <summary>
	/// Keeps the caller's filter and still passes -1 for linkedId, the same default as the shorter
	/// overload.
	/// </summary>
	public ObjectSlot SelectObject(ObjectSlot slot, ObjectSelectionForm.FilterMode filterMode)
	{
		return this.ShowObjectSelection(slot, filterMode, -1);
	}

	/// <summary>
	/// All three overloads end in ShowObjectSelection, so dialog setup and result handling change
	/// in one place.
	/// </summary>
	public ObjectSlot SelectObject(ObjectSlot slot, ObjectSelectionForm.FilterMode filterMode, int linkedId)
	{
		return this.ShowObjectSelection(slot, filterMode, linkedId);
	}

	/// <summary>
	/// Builds the dialog around the given slot, sets filterMode and linkedId on it, and blocks on
	/// ShowDialog until the user closes it. Only DialogResult.OK returns the dialog's
	/// selectionState. Cancel, the close box or any other result returns a freshly constructed
	/// ObjectSlot, so a cancelled pick yields a default slot rather than an exception or null.
	/// </summary>
	private ObjectSlot ShowObjectSelection(ObjectSlot slot, ObjectSelectionForm.FilterMode filterMode, int linkedId)
	{
		ObjectSelectionForm objectSelectionForm = new ObjectSelectionForm(slot);
		// Both settings are assigned before ShowDialog, because once that call starts this method
		// does not resume until the dialog has closed.
		objectSelectionForm.filterMode = filterMode;
		objectSelectionForm.linkedId = linkedId;
		if (objectSelectionForm.ShowDialog() == DialogResult.OK)
		{
			return objectSelectionForm.selectionState;
		}
		return new ObjectSlot();
	}

	/// <summary>
	/// Appends a new group built from name to BranchRecords and returns Count - 1 after the add.
	/// With three groups present, the new one lands at index 3 and Count becomes 4. No duplicate
	/// check is made, so two groups may share a name, and FindPrimaryEventGroup then returns the
	/// lower index.
	/// </summary>
	public int AddPrimaryEventGroup(string name)
	{
		TreeItem2 value = new TreeItem2(name);
		this.BranchRecords.Add(value);
		return this.BranchRecords.Count - 1;
	}

	/// <summary>
	/// Count is the exclusive upper bound for GetPrimaryEventGroup indices: valid positions run
	/// from 0 to Count - 1, and 0 means the list is empty.
	/// </summary>
	public int PrimaryEventGroupCount()
	{
		return this.BranchRecords.Count;
	}

	/// <summary>
	/// The cast assumes every element of BranchRecords is a TreeItem2, as AddPrimaryEventGroup
	/// ensures for the items it adds; an element of another class would throw InvalidCastException.
	/// The index is not checked here, so an out-of-range value is left to the collection's indexer.
	/// </summary>
	public TreeItem2 GetPrimaryEventGroup(int index)
	{
		return (TreeItem2)this.BranchRecords[index];
	}

	/// <summary>
	/// Scans linearly from index 0, comparing Name case-insensitively with the current culture, so
	/// for name "pump" a group named "PUMP" matches. Returns the first match, or -1 when there is
	/// none. Under string.Compare a null name equals only a null Name. The search makes one
	/// comparison per group.
	/// </summary>
	public int FindPrimaryEventGroup(string name)
	{
		for (int i = 0; i < this.BranchRecords.Count; i++)
		{
			TreeItem2 item = (TreeItem2)this.BranchRecords[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Uses the same append-and-return-index scheme as AddPrimaryEventGroup, on CcfModelGroups with
	/// ProjectItem entries; the returned index is what GetCcfModelGroup and CopyObject expect.
	/// </summary>
	public int AddCcfModelGroup(string name)
	{
		ProjectItem value = new ProjectItem(name);
		this.CcfModelGroups.Add(value);
		return this.CcfModelGroups.Count - 1;
	}

	public int CcfModelGroupCount()
	{
		return this.CcfModelGroups.Count;
	}

	public ProjectItem GetCcfModelGroup(int index)
	{
		return (ProjectItem)this.CcfModelGroups[index];
	}

	/// <summary>
	/// Returns the first CcfModelGroups entry whose Name equals name ignoring case under the
	/// current culture, or -1. Later entries with the same name are never reached.
	/// </summary>
	public int FindCcfModelGroup(string name)
	{
		for (int i = 0; i < this.CcfModelGroups.Count; i++)
		{
			ProjectItem item = (ProjectItem)this.CcfModelGroups[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// New ComponentSpec entries go to CcfModels. No check on name is made before the add, so an
	/// empty or repeated name is accepted.
	/// </summary>
	public int AddCcfModel(string name)
	{
		ComponentSpec value = new ComponentSpec(name);
		this.CcfModels.Add(value);
		return this.CcfModels.Count - 1;
	}

	public int CcfModelCount()
	{
		return this.CcfModels.Count;
	}

	/// <summary>
	/// Index 0 is the first model added. A negative or too-large index is not guarded here.
	/// </summary>
	public ComponentSpec GetCcfModel(int index)
	{
		return (ComponentSpec)this.CcfModels[index];
	}

	public int FindCcfModel(string name)
	{
		for (int i = 0; i < this.CcfModels.Count; i++)
		{
			ComponentSpec item = (ComponentSpec)this.CcfModels[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Event tree column headers are kept in Collection28 as EventSequence objects; the returned
	/// index is the header's position in that list.
	/// </summary>
	public int AddEtColumnHeader(string name)
	{
		EventSequence value = new EventSequence(name);
		this.Collection28.Add(value);
		return this.Collection28.Count - 1;
	}

	public int EtColumnHeaderCount()
	{
		return this.Collection28.Count;
	}

	public EventSequence GetEtColumnHeader(int index)
	{
		return (EventSequence)this.Collection28[index];
	}

	/// <summary>
	/// Makes a case-insensitive, culture-aware match on Name over Collection28. The result is an
	/// index usable with GetEtColumnHeader, or -1.
	/// </summary>
	public int FindEtColumnHeader(string name)
	{
		for (int i = 0; i < this.Collection28.Count; i++)
		{
			EventSequence item = (EventSequence)this.Collection28[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Event tree branches live in Blocks. AddEtBranch, EtBranchCount, GetEtBranch and FindEtBranch
	/// must stay on that same field so their indices agree.
	/// </summary>
	public int AddEtBranch(string name)
	{
		EventNode value = new EventNode(name);
		this.Blocks.Add(value);
		return this.Blocks.Count - 1;
	}

	public int EtBranchCount()
	{
		return this.Blocks.Count;
	}

	public EventNode GetEtBranch(int index)
	{
		return (EventNode)this.Blocks[index];
	}

	public int FindEtBranch(string name)
	{
		for (int i = 0; i < this.Blocks.Count; i++)
		{
			EventNode item = (EventNode)this.Blocks[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Consequences are stored as ItemSettings in Collection30. The new item always lands at the
	/// end, so its index equals the count before the add.
	/// </summary>
	public int AddConsequence(string name)
	{
		ItemSettings value = new ItemSettings(name);
		this.Collection30.Add(value);
		return this.Collection30.Count - 1;
	}

	public int ConsequenceCount()
	{
		return this.Collection30.Count;
	}

	public ItemSettings GetConsequence(int index)
	{
		return (ItemSettings)this.Collection30[index];
	}

	/// <summary>
	/// Scans Collection30 in insertion order and stops at the first case-insensitive Name match, so
	/// the earliest-added consequence wins among items with equal names.
	/// </summary>
	public int FindConsequence(string name)
	{
		for (int i = 0; i < this.Collection30.Count; i++)
		{
			ItemSettings item = (ItemSettings)this.Collection30[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Markov model groups are TreeItemData2 entries in Collection31, a list separate from the
	/// models themselves in MarkovModels.
	/// </summary>
	public int AddMarkovModelGroup(string name)
	{
		TreeItemData2 value = new TreeItemData2(name);
		this.Collection31.Add(value);
		return this.Collection31.Count - 1;
	}

	public int MarkovModelGroupCount()
	{
		return this.Collection31.Count;
	}

	public TreeItemData2 GetMarkovModelGroup(int index)
	{
		return (TreeItemData2)this.Collection31[index];
	}

	public int FindMarkovModelGroup(string name)
	{
		for (int i = 0; i < this.Collection31.Count; i++)
		{
			TreeItemData2 item = (TreeItemData2)this.Collection31[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Unlike the other Add methods, this one links the new model back to this FaultTreeModel
	/// through SetOwner before adding it to MarkovModels. The model is therefore already tied to
	/// its owner when it first becomes reachable through GetMarkovModel. With two models present,
	/// the new one is returned as index 2.
	/// </summary>
	public int AddMarkovModel(string name)
	{
		MarkovModel model = new MarkovModel(name);
		model.SetOwner(this);
		this.MarkovModels.Add(model);
		return this.MarkovModels.Count - 1;
	}

	public int MarkovModelCount()
	{
		return this.MarkovModels.Count;
	}

	public MarkovModel GetMarkovModel(int index)
	{
		return (MarkovModel)this.MarkovModels[index];
	}

	/// <summary>
	/// Matches on Name like most lists here; the owner set in AddMarkovModel plays no part in the
	/// lookup.
	/// </summary>
	public int FindMarkovModel(string name)
	{
		for (int i = 0; i < this.MarkovModels.Count; i++)
		{
			MarkovModel item = (MarkovModel)this.MarkovModels[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Failure models are RuleGroup objects in FailureModels, returned by the index CopyObject uses
	/// for FAILUREMODEL.
	/// </summary>
	public int AddFailureModel(string name)
	{
		RuleGroup value = new RuleGroup(name);
		this.FailureModels.Add(value);
		return this.FailureModels.Count - 1;
	}

	public int FailureModelCount()
	{
		return this.FailureModels.Count;
	}

	public RuleGroup GetFailureModel(int index)
	{
		return (RuleGroup)this.FailureModels[index];
	}

	public int FindFailureModel(string name)
	{
		for (int i = 0; i < this.FailureModels.Count; i++)
		{
			RuleGroup item = (RuleGroup)this.FailureModels[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Generic parameters are ReliabilityParameter objects in GenericParameters. The returned index
	/// feeds GetGenericParameter and CopyObject's GENERICPARAMETER branch.
	/// </summary>
	public int AddGenericParameter(string name)
	{
		ReliabilityParameter value = new ReliabilityParameter(name);
		this.GenericParameters.Add(value);
		return this.GenericParameters.Count - 1;
	}

	public int GenericParameterCount()
	{
		return this.GenericParameters.Count;
	}

	public ReliabilityParameter GetGenericParameter(int index)
	{
		return (ReliabilityParameter)this.GenericParameters[index];
	}

	public int FindGenericParameter(string name)
	{
		for (int i = 0; i < this.GenericParameters.Count; i++)
		{
			ReliabilityParameter item = (ReliabilityParameter)this.GenericParameters[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Generic data groups are TreeEntry objects in Collection2.
	/// </summary>
	public int AddGenericDataGroup(string name)
	{
		TreeEntry value = new TreeEntry(name);
		this.Collection2.Add(value);
		return this.Collection2.Count - 1;
	}

	public int GenericDataGroupCount()
	{
		return this.Collection2.Count;
	}

	public TreeEntry GetGenericDataGroup(int index)
	{
		return (TreeEntry)this.Collection2[index];
	}

	public int FindGenericDataGroup(string name)
	{
		for (int i = 0; i < this.Collection2.Count; i++)
		{
			TreeEntry item = (TreeEntry)this.Collection2[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Weibull sets are WeibullAnalysis objects in Collection23, each created from name.
	/// </summary>
	public int AddWeibullSet(string name)
	{
		WeibullAnalysis value = new WeibullAnalysis(name);
		this.Collection23.Add(value);
		return this.Collection23.Count - 1;
	}

	public int WeibullSetCount()
	{
		return this.Collection23.Count;
	}

	public WeibullAnalysis GetWeibullSet(int index)
	{
		return (WeibullAnalysis)this.Collection23[index];
	}

	/// <summary>
	/// Compares Title, not Name, against name. What is matched is the value Title holds at the time
	/// of the call.
	/// </summary>
	public int FindWeibullSet(string name)
	{
		for (int i = 0; i < this.Collection23.Count; i++)
		{
			WeibullAnalysis item = (WeibullAnalysis)this.Collection23[i];
			if (string.Compare(item.Title, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Weibull set types are TreeEntry2 objects in Bundles.
	/// </summary>
	public int AddWeibullSetType(string name)
	{
		TreeEntry2 value = new TreeEntry2(name);
		this.Bundles.Add(value);
		return this.Bundles.Count - 1;
	}

	public int WeibullSetTypeCount()
	{
		return this.Bundles.Count;
	}

	public TreeEntry2 GetWeibullSetType(int index)
	{
		return (TreeEntry2)this.Bundles[index];
	}

	/// <summary>
	/// Matches against the lowercase name member of TreeEntry2 rather than a Name property, still
	/// ignoring case under the current culture.
	/// </summary>
	public int FindWeibullSetType(string name)
	{
		for (int i = 0; i < this.Bundles.Count; i++)
		{
			TreeEntry2 item = (TreeEntry2)this.Bundles[i];
			if (string.Compare(item.name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Growth sets are ReliabilityAnalysis objects kept in Collection38.
	/// </summary>
	public int AddGrowthSet(string name)
	{
		ReliabilityAnalysis value = new ReliabilityAnalysis(name);
		this.Collection38.Add(value);
		return this.Collection38.Count - 1;
	}

	public int GrowthSetCount()
	{
		return this.Collection38.Count;
	}

	public ReliabilityAnalysis GetGrowthSet(int index)
	{
		return (ReliabilityAnalysis)this.Collection38[index];
	}

	public int FindGrowthSet(string name)
	{
		for (int i = 0; i < this.Collection38.Count; i++)
		{
			ReliabilityAnalysis item = (ReliabilityAnalysis)this.Collection38[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Growth set types are LabelItem objects in Collection39.
	/// </summary>
	public int AddGrowthSetType(string name)
	{
		LabelItem value = new LabelItem(name);
		this.Collection39.Add(value);
		return this.Collection39.Count - 1;
	}

	public int GrowthSetTypeCount()
	{
		return this.Collection39.Count;
	}

	public LabelItem GetGrowthSetType(int index)
	{
		return (LabelItem)this.Collection39[index];
	}

	/// <summary>
	/// Compares Id, not Name, so the text passed in must match a growth set type's Id, ignoring
	/// case, for the type to be found.
	/// </summary>
	public int FindGrowthSetType(string name)
	{
		for (int i = 0; i < this.Collection39.Count; i++)
		{
			LabelItem item = (LabelItem)this.Collection39[i];
			if (string.Compare(item.Id, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Allocation blocks are EventParameters objects in AllocationBlocks.
	/// </summary>
	public int AddAllocationBlock(string name)
	{
		EventParameters value = new EventParameters(name);
		this.AllocationBlocks.Add(value);
		return this.AllocationBlocks.Count - 1;
	}

	public int AllocationBlockCount()
	{
		return this.AllocationBlocks.Count;
	}

	public EventParameters GetAllocationBlock(int index)
	{
		return (EventParameters)this.AllocationBlocks[index];
	}

	public int FindAllocationBlock(string name)
	{
		for (int i = 0; i < this.AllocationBlocks.Count; i++)
		{
			EventParameters item = (EventParameters)this.AllocationBlocks[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// RBD blocks are ComponentRecord objects in RbdBlocks; the PD blocks further down use the
	/// RbdBlock class instead.
	/// </summary>
	public int AddRbdBlock(string name)
	{
		ComponentRecord value = new ComponentRecord(name);
		this.RbdBlocks.Add(value);
		return this.RbdBlocks.Count - 1;
	}

	public int RbdBlockCount()
	{
		return this.RbdBlocks.Count;
	}

	public ComponentRecord GetRbdBlock(int index)
	{
		return (ComponentRecord)this.RbdBlocks[index];
	}

	/// <summary>
	/// Searches RbdBlocks by Name only. It does not look at the PD blocks in Collection10, even
	/// though those use the RbdBlock class.
	/// </summary>
	public int FindRbdBlock(string name)
	{
		for (int i = 0; i < this.RbdBlocks.Count; i++)
		{
			ComponentRecord item = (ComponentRecord)this.RbdBlocks[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// RBD repeat blocks are SeriesItem objects stored in CategoryLinkRecords.
	/// </summary>
	public int AddRbdRepeatBlock(string name)
	{
		SeriesItem value = new SeriesItem(name);
		this.CategoryLinkRecords.Add(value);
		return this.CategoryLinkRecords.Count - 1;
	}

	public int RbdRepeatBlockCount()
	{
		return this.CategoryLinkRecords.Count;
	}

	public SeriesItem GetRbdRepeatBlock(int index)
	{
		return (SeriesItem)this.CategoryLinkRecords[index];
	}

	public int FindRbdRepeatBlock(string name)
	{
		for (int i = 0; i < this.CategoryLinkRecords.Count; i++)
		{
			SeriesItem item = (SeriesItem)this.CategoryLinkRecords[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// RBD nodes are CurveItem objects in Collection5.
	/// </summary>
	public int AddRbdNode(string name)
	{
		CurveItem value = new CurveItem(name);
		this.Collection5.Add(value);
		return this.Collection5.Count - 1;
	}

	public int RbdNodeCount()
	{
		return this.Collection5.Count;
	}

	public CurveItem GetRbdNode(int index)
	{
		return (CurveItem)this.Collection5[index];
	}

	public int FindRbdNode(string name)
	{
		for (int i = 0; i < this.Collection5.Count; i++)
		{
			CurveItem item = (CurveItem)this.Collection5[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// RBD connections are SectionLayout objects in Collection6.
	/// </summary>
	public int AddRbdConnection(string name)
	{
		SectionLayout value = new SectionLayout(name);
		this.Collection6.Add(value);
		return this.Collection6.Count - 1;
	}

	public int RbdConnectionCount()
	{
		return this.Collection6.Count;
	}

	public SectionLayout GetRbdConnection(int index)
	{
		return (SectionLayout)this.Collection6[index];
	}

	public int FindRbdConnection(string name)
	{
		for (int i = 0; i < this.Collection6.Count; i++)
		{
			SectionLayout item = (SectionLayout)this.Collection6[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// RBD labels are TextAnnotation objects in Collection7.
	/// </summary>
	public int AddRbdLabel(string name)
	{
		TextAnnotation value = new TextAnnotation(name);
		this.Collection7.Add(value);
		return this.Collection7.Count - 1;
	}

	public int RbdLabelCount()
	{
		return this.Collection7.Count;
	}

	public TextAnnotation GetRbdLabel(int index)
	{
		return (TextAnnotation)this.Collection7[index];
	}

	public int FindRbdLabel(string name)
	{
		for (int i = 0; i < this.Collection7.Count; i++)
		{
			TextAnnotation item = (TextAnnotation)this.Collection7[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Library bitmaps are ImageItem objects in Collection8.
	/// </summary>
	public int AddLibraryBitmap(string name)
	{
		ImageItem value = new ImageItem(name);
		this.Collection8.Add(value);
		return this.Collection8.Count - 1;
	}

	public int LibraryBitmapCount()
	{
		return this.Collection8.Count;
	}

	public ImageItem GetLibraryBitmap(int index)
	{
		return (ImageItem)this.Collection8[index];
	}

	public int FindLibraryBitmap(string name)
	{
		for (int i = 0; i < this.Collection8.Count; i++)
		{
			ImageItem item = (ImageItem)this.Collection8[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Library bitmap types are TreeItem objects in Collection9.
	/// </summary>
	public int AddLibraryBitmapType(string name)
	{
		TreeItem value = new TreeItem(name);
		this.Collection9.Add(value);
		return this.Collection9.Count - 1;
	}

	public int LibraryBitmapTypeCount()
	{
		return this.Collection9.Count;
	}

	public TreeItem GetLibraryBitmapType(int index)
	{
		return (TreeItem)this.Collection9[index];
	}

	/// <summary>
	/// Compares FileName, not Name, so a type is found by its file name text, ignoring case.
	/// </summary>
	public int FindLibraryBitmapType(string name)
	{
		for (int i = 0; i < this.Collection9.Count; i++)
		{
			TreeItem item = (TreeItem)this.Collection9[i];
			if (string.Compare(item.FileName, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// PD blocks are RbdBlock objects in Collection10; FindPdBlock and FindPdBlockFiltered both
	/// scan this list.
	/// </summary>
	public int AddPdBlock(string name)
	{
		RbdBlock value = new RbdBlock(name);
		this.Collection10.Add(value);
		return this.Collection10.Count - 1;
	}

	public int PdBlockCount()
	{
		return this.Collection10.Count;
	}

	public RbdBlock GetPdBlock(int index)
	{
		return (RbdBlock)this.Collection10[index];
	}

	/// <summary>
	/// Looks up by Name only; FindPdBlockFiltered below searches the same list by Notes, with extra
	/// conditions.
	/// </summary>
	public int FindPdBlock(string name)
	{
		for (int i = 0; i < this.Collection10.Count; i++)
		{
			RbdBlock item = (RbdBlock)this.Collection10[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// Finds the first PD block whose Notes equals key (ignoring case, current culture) and that
	/// passes two filters: a mode filter and an optional exclusion of Generic-kind blocks. Primary
	/// acts as a wildcard for mode, while Secondary and Tertiary must equal the mode derived for
	/// each block. For example, with mode Tertiary and skipGeneric true, a non-Generic block whose
	/// kind has MaxIndex 3 and Notes "R1" is returned for key "r1". A block whose kind has MaxIndex
	/// 0 is skipped as Secondary.
	/// </summary>
	public int FindPdBlockFiltered(string key, bool skipGeneric, RbdBlock.BlockMode mode)
	{
		// An empty key returns -1 at once, so blocks with empty Notes are never matched through
		// this method. A null key is not tested and fails on key.Length.
		if (key.Length == 0)
		{
			return -1;
		}
		for (int i = 0; i < this.Collection10.Count; i++)
		{
			RbdBlock item = (RbdBlock)this.Collection10[i];
			// The block's Kind is cast to int and used as an index into CodeRegistry.KindData, and
			// the entry found is cast to ScenarioData. Each block's kind therefore needs a
			// ScenarioData entry at that position.
			ScenarioData scenario = (ScenarioData)CodeRegistry.KindData[(int)item.Kind];
			// A block's mode is derived, not stored: Secondary by default, Tertiary when its
			// kind's MaxIndex is above 0. So MaxIndex 0 gives Secondary and MaxIndex 1 gives
			// Tertiary, and no block is ever derived as Primary.
			RbdBlock.BlockMode itemMode = RbdBlock.BlockMode.Secondary;
			if (scenario.MaxIndex > 0)
			{
				itemMode = RbdBlock.BlockMode.Tertiary;
			}
			// All three conditions must hold: the mode matches (or the requested mode is Primary),
			// the block is not Generic when skipGeneric is set, and Notes equals key. Because &&
			// short-circuits, the Notes comparison runs only after the cheaper checks pass.
			if (((mode == RbdBlock.BlockMode.Primary || itemMode == mode) && (!skipGeneric || item.Kind != CodeRegistry.ComponentKind.Generic) && string.Compare(item.Notes, key, true, CultureInfo.CurrentCulture) == 0))
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// PD derating entries are StressItem objects in Collection12.
	/// </summary>
	public int AddPdDerating(string name)
	{
		StressItem value = new StressItem(name);
		this.Collection12.Add(value);
		return this.Collection12.Count - 1;
	}

	public int PdDeratingCount()
	{
		return this.Collection12.Count;
	}

	/// <summary>
	/// Uses the same unchecked index and cast as the other getters; the element must be a
	/// StressItem.
	/// </summary>
	public StressItem GetPdDerating(int index)
	{
		return (StressItem)this.Collection12[index];
	}

	public int FindPdDerating(string name)
	{
		for (int i = 0; i < this.Collection12.Count; i++)
		{
			StressItem item = (StressItem)this.Collection12[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// PD tasks are PdTask objects in Collection13.
	/// </summary>
	public int AddPdTask(string name)
	{
		PdTask value = new PdTask(name);
		this.Collection13.Add(value);
		return this.Collection13.Count - 1;
	}

	public int PdTaskCount()
	{
		return this.Collection13.Count;
	}

	public PdTask GetPdTask(int index)
	{
		return (PdTask)this.Collection13[index];
	}

	public int FindPdTask(string name)
	{
		for (int i = 0; i < this.Collection13.Count; i++)
		{
			PdTask item = (PdTask)this.Collection13[i];
			if (string.Compare(item.Name, name, true, CultureInfo.CurrentCulture) == 0)
			{
				return i;
			}
		}
		return -1;
	}

	/// <summary>
	/// PD user defaults are PdUserDefault objects in Collection11. The index returned here is the
	/// only handle these methods give for the new entry, since no name lookup follows for this
	/// list.
	/// </summary>
	public int AddPdUserDefault(string name)
	{
		PdUserDefault value = new PdUserDefault(name);
		this.Collection11.Add(value);
		return this.Collection11.Count - 1;
	}

	public int PdUserDefaultCount()
	{
		return this.Collection11.Count;
	}

	/// <summary>
	/// Uses the same unchecked index and cast as the other getters; CopyObject's PDUSERDEFAULT
	/// branch reaches items through this method.
	/// </summary>
	public PdUserDefault GetPdUserDefault(int index)
	{
		return (PdUserDefault)this.Collection11[index];
	}
}
