/*
 * Adds, edits, deletes, selects and renames model objects for the main window. An add runs from
 * the static entry points into AddNew. AddNew picks the new type with GetNewObjectType, records an
 * undo step, creates the object through AddModelObject, links it to its parent and opens it in
 * EditObject; a Child add on a prediction block goes to AssignTask instead. EditObject copies the
 * object into a fresh instance and lets the type's form edit the copy. ShowObjectForm then records
 * an undo step and copies the edits back only when the form returns OK. DeleteObjects confirms,
 * records an undo step and compacts the model's lists, and the Rename methods walk a hierarchy
 * recursively, rebuilding each name from its parent index.
 */
using System;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// The object commands of the main window: add, open in its property form, delete, select and
	/// rename the objects of each module. The tables and property forms call them back through
	/// DiagramRenderer.ParentForm (the static Add* members through the open main window).
	/// </summary>
	public partial class mainForm
	{
		/// <summary>
		/// How a new object relates to the slot it is added at: a member of the group or type the
		/// slot names (InGroup, GroupMember, Child, NewDocument, Parameter), an object of the slot's
		/// own kind (Item, Standard, Object), or a block, function or failure mode under an FMECA
		/// block.
		/// </summary>
		public enum AddItemKind
		{
			Child,
			Item,
			InGroup,
			Parameter,
			Standard,
			GroupMember,
			Object,
			NewDocument,
			/// <summary>
			/// Block and Function make AddNew name the new object after the slot's object and pass
			/// the slot's index as its parent, even when the new object is of the slot's own kind;
			/// FailureMode turns an FMBLOCK slot into an FMMODE and an SSAFUNCTION slot into an
			/// SSAFAILURE.
			/// </summary>
			Block,
			Function,
			FailureMode
		}

		/// <summary>
		/// Static entry point for the tables and forms; it needs DiagramRenderer.ParentForm to be
		/// the open main window, because it only forwards to AddNew on that instance.
		/// </summary>
		internal static void AddObject(ObjectSlot target, mainForm.AddItemKind kind)
		{
			DiagramRenderer.ParentForm.AddNew(target, kind);
		}

		/// <summary>
		/// Forwards to AddNew exactly as AddObject does, so the kind alone decides what gets
		/// created.
		/// </summary>
		internal static void AddItem(ObjectSlot target, mainForm.AddItemKind kind)
		{
			DiagramRenderer.ParentForm.AddNew(target, kind);
		}

		/// <summary>
		/// Forwards to AddNew exactly as AddObject does, so the kind alone decides what gets
		/// created.
		/// </summary>
		internal static void AddNewObject(ObjectSlot target, mainForm.AddItemKind kind)
		{
			DiagramRenderer.ParentForm.AddNew(target, kind);
		}

		/// <summary>The kind of object an add at this slot makes.</summary>
		private static FaultTreeModel.ObjectType GetNewObjectType(ObjectSlot target, mainForm.AddItemKind kind)
		{
			// Item, Standard and Object add a sibling of the slot's own kind, whatever that kind
			// is. For example, Item on a GATE slot gives GATE.
			if (kind == mainForm.AddItemKind.Item || kind == mainForm.AddItemKind.Standard || kind == mainForm.AddItemKind.Object)
			{
				return target.Kind;
			}
			// The remaining kinds map a group or type slot to its member kind. For example, a
			// PRIMARYEVENTGROUP slot gives PRIMARYEVENT for any kind.
			switch (target.Kind)
			{
				case FaultTreeModel.ObjectType.GENERICDATAGROUP:
					// In a data group, Parameter gives GENERICPARAMETER, and every other kind
					// (InGroup, GroupMember and so on) gives FAILUREMODEL.
					return kind == mainForm.AddItemKind.Parameter ? FaultTreeModel.ObjectType.GENERICPARAMETER : FaultTreeModel.ObjectType.FAILUREMODEL;
				case FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE:
					return FaultTreeModel.ObjectType.LIBRARYBITMAP;
				case FaultTreeModel.ObjectType.PRIMARYEVENTGROUP:
					return FaultTreeModel.ObjectType.PRIMARYEVENT;
				case FaultTreeModel.ObjectType.WEIBULLSETTYPE:
					return FaultTreeModel.ObjectType.WEIBULLSET;
				case FaultTreeModel.ObjectType.CCFMODELGROUP:
					return FaultTreeModel.ObjectType.CCFMODEL;
				case FaultTreeModel.ObjectType.MARKOVMODELGROUP:
					return FaultTreeModel.ObjectType.MARKOVMODEL;
				case FaultTreeModel.ObjectType.GROWTHSETTYPE:
					return FaultTreeModel.ObjectType.GROWTHSET;
				case FaultTreeModel.ObjectType.SSADOCUMENTGROUP:
					return FaultTreeModel.ObjectType.SSADOCUMENT;
				case FaultTreeModel.ObjectType.SSAEFFECTTYPE:
					return FaultTreeModel.ObjectType.SSAEFFECT;
				case FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE:
					return FaultTreeModel.ObjectType.SSADETECTIONMETHOD;
				case FaultTreeModel.ObjectType.SSAPHRASETYPE:
					return FaultTreeModel.ObjectType.SSAPHRASE;
				case FaultTreeModel.ObjectType.FMBLOCK:
					// Only FailureMode yields a mode; Block or any other kind on an FMBLOCK slot
					// yields another FMBLOCK.
					return kind == mainForm.AddItemKind.FailureMode ? FaultTreeModel.ObjectType.FMMODE : FaultTreeModel.ObjectType.FMBLOCK;
				case FaultTreeModel.ObjectType.SSAFUNCTION:
					return kind == mainForm.AddItemKind.FailureMode ? FaultTreeModel.ObjectType.SSAFAILURE : FaultTreeModel.ObjectType.SSAFUNCTION;
				case FaultTreeModel.ObjectType.PDBLOCK:
					// Child yields PDTASK, which AddNew treats as a task assignment rather than a
					// new task object.
					return kind == mainForm.AddItemKind.Child ? FaultTreeModel.ObjectType.PDTASK : FaultTreeModel.ObjectType.PDBLOCK;
			}
			// Slot kinds with no case fall back to their own kind. For example, a GATE slot with
			// Child still gives GATE.
			return target.Kind;
		}

		/// <summary>Adds an object of the type under the model's next code; its index, or -1.</summary>
		private static int AddModelObject(FaultTreeModel model, FaultTreeModel.ObjectType objectType, string name)
		{
			// Each object type maps to the model's add method for that type, and the method's
			// return value is passed through as the new object's index.
			switch (objectType)
			{
				case FaultTreeModel.ObjectType.GATE:
					return model.AddGate(name);
				case FaultTreeModel.ObjectType.PRIMARYEVENTGROUP:
					return model.AddPrimaryEventGroup(name);
				case FaultTreeModel.ObjectType.FTLABEL:
					return model.AddFtLabel(name);
				case FaultTreeModel.ObjectType.RBDBLOCK:
					return model.AddRbdBlock(name);
				case FaultTreeModel.ObjectType.RBDCONNECTION:
					return model.AddRbdConnection(name);
				case FaultTreeModel.ObjectType.RBDLABEL:
					return model.AddRbdLabel(name);
				case FaultTreeModel.ObjectType.FAILUREMODEL:
					return model.AddFailureModel(name);
				case FaultTreeModel.ObjectType.GENERICPARAMETER:
					return model.AddGenericParameter(name);
				case FaultTreeModel.ObjectType.GENERICDATAGROUP:
					return model.AddGenericDataGroup(name);
				case FaultTreeModel.ObjectType.CCFMODELGROUP:
					return model.AddCcfModelGroup(name);
				case FaultTreeModel.ObjectType.CCFMODEL:
					return model.AddCcfModel(name);
				case FaultTreeModel.ObjectType.LIBRARYBITMAP:
					return model.AddLibraryBitmap(name);
				case FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE:
					return model.AddLibraryBitmapType(name);
				case FaultTreeModel.ObjectType.ETBRANCH:
					return model.AddEtBranch(name);
				case FaultTreeModel.ObjectType.ETCOLUMNHEADER:
					return model.AddEtColumnHeader(name);
				case FaultTreeModel.ObjectType.ETLABEL:
					return model.AddEtLabel(name);
				case FaultTreeModel.ObjectType.CONSEQUENCE:
					return model.AddConsequence(name);
				case FaultTreeModel.ObjectType.MARKOVMODELGROUP:
					return model.AddMarkovModelGroup(name);
				case FaultTreeModel.ObjectType.MARKOVMODEL:
					return model.AddMarkovModel(name);
				case FaultTreeModel.ObjectType.WEIBULLSET:
					return model.AddWeibullSet(name);
				case FaultTreeModel.ObjectType.WEIBULLSETTYPE:
					return model.AddWeibullSetType(name);
				case FaultTreeModel.ObjectType.GROWTHSET:
					return model.AddGrowthSet(name);
				case FaultTreeModel.ObjectType.GROWTHSETTYPE:
					return model.AddGrowthSetType(name);
				case FaultTreeModel.ObjectType.ALLOCATIONBLOCK:
					return model.AddAllocationBlock(name);
				case FaultTreeModel.ObjectType.PDBLOCK:
					return model.AddPdBlock(name);
				case FaultTreeModel.ObjectType.PDDERATING:
					return model.AddPdDerating(name);
				case FaultTreeModel.ObjectType.PDTASK:
					return model.AddPdTask(name);
				case FaultTreeModel.ObjectType.FMBLOCK:
					return model.AddFmBlock(name);
				case FaultTreeModel.ObjectType.FMMODE:
					return model.AddFmMode(name);
				case FaultTreeModel.ObjectType.FMSEVERITY:
					return model.AddFmSeverity(name);
				case FaultTreeModel.ObjectType.FMAPPORT:
					return model.AddFmApPort(name);
				case FaultTreeModel.ObjectType.FMPHRASE:
					return model.AddFmPhrase(name);
				case FaultTreeModel.ObjectType.SSACLASSIFICATION:
					return model.AddSsaClassification(name);
				case FaultTreeModel.ObjectType.SSADETECTIONMETHOD:
					return model.AddSsaDetectionMethod(name);
				case FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE:
					return model.AddSsaDetectionMethodType(name);
				case FaultTreeModel.ObjectType.SSADOCUMENT:
					return model.AddSsaDocument(name);
				case FaultTreeModel.ObjectType.SSADOCUMENTGROUP:
					return model.AddSsaDocumentGroup(name);
				case FaultTreeModel.ObjectType.SSAEFFECT:
					return model.AddSsaEffect(name);
				case FaultTreeModel.ObjectType.SSAEFFECTTYPE:
					return model.AddSsaEffectType(name);
				case FaultTreeModel.ObjectType.SSAENVIRONMENT:
					return model.AddSsaEnvironment(name);
				case FaultTreeModel.ObjectType.SSAFAILURE:
					return model.AddSsaFailure(name);
				case FaultTreeModel.ObjectType.SSAFUNCTION:
					return model.AddSsaFunction(name);
				case FaultTreeModel.ObjectType.SSAPHASE:
					return model.AddSsaPhase(name);
				case FaultTreeModel.ObjectType.SSAPHRASE:
					return model.AddSsaPhrase(name);
				case FaultTreeModel.ObjectType.SSAPHRASETYPE:
					return model.AddSsaPhraseType(name);
				case FaultTreeModel.ObjectType.PRIMARYEVENT:
					return model.AddPrimaryEvent(name);
				case FaultTreeModel.ObjectType.RBDREPEATBLOCK:
					return model.AddRbdRepeatBlock(name);
				case FaultTreeModel.ObjectType.RBDNODE:
					return model.AddRbdNode(name);
				case FaultTreeModel.ObjectType.PDUSERDEFAULT:
					return model.AddPdUserDefault(name);
			}
			// Types with no add method here, such as PROJECT, return -1. AddNew then stops before
			// linking, editing or refreshing.
			return -1;
		}

		/// <summary>
		/// Adds a new object at the slot and opens its property form; Cancel removes it again.
		/// </summary>
		private void AddNew(ObjectSlot target, mainForm.AddItemKind kind)
		{
			// Slots without a model of their own act on the current project.
			FaultTreeModel model = target.Target ?? StartupManager.GetCurrentProject();
			FaultTreeModel.ObjectType objectType = mainForm.GetNewObjectType(target, kind);
			// Only a Child add on a PDBLOCK slot reaches this branch (see GetNewObjectType). No
			// task object is created here; an instance is linked to the block instead.
			if (objectType == FaultTreeModel.ObjectType.PDTASK && target.Kind == FaultTreeModel.ObjectType.PDBLOCK)
			{
				this.AssignTask(model, target.Index);
				return;
			}
			// A group's member (set in a set type, parameter in a data group...) is named as a top-level object:
			// under its kind's code, as the diagram tools name one (BK1, GT1, CC1); a block's sub-block or mode after its parent.
			int parentIndex = objectType == target.Kind ? (kind != mainForm.AddItemKind.Block && kind != mainForm.AddItemKind.Function ? -1 : target.Index) : (objectType == FaultTreeModel.ObjectType.FMMODE ? target.Index : -1);
			// The undo step is recorded before the object exists, so undoing returns the model to
			// its state without it.
			model.RecordUndoStep(UndoAction.UndoKind.Add, "");
			// The parent index only decides how the new object is named; which parent it is
			// attached to is decided separately below.
			int index = mainForm.AddModelObject(model, objectType, parentIndex == -1 ? model.GetObjectCode(objectType) : model.BuildObjectName(objectType, parentIndex));
			if (index == -1)
			{
				return;
			}
			// The parent passed here differs from parentIndex above: any member of a group also
			// gets the slot's index. For example, a PRIMARYEVENT added in group 2 is named by code
			// but receives parent 2; only a same-kind Item/Standard/Object add gets -1.
			mainForm.SetNewObjectParent(model, objectType, index, objectType != target.Kind || kind == mainForm.AddItemKind.Block || kind == mainForm.AddItemKind.Function ? target.Index : -1);
			if (objectType == FaultTreeModel.ObjectType.PDDERATING)
			{
				// A new derating starts in the project's standard, whose categories its form offers.
				model.GetPdDerating(index).ComponentKind = CodeRegistry.FindDeratingKind(model.RegistryCatalogKind);
			}
			// The new slot carries the target's row so that row-dependent forms (such as the ET
			// column form) open on the same row.
			ObjectSlot slot = new ObjectSlot(objectType, model, index, target.Row, -1);
			// EditObject returns false when the form is not accepted, and also for types with no
			// form case (for example RBDNODE or PDUSERDEFAULT). In either case the new slot is
			// handed to ImportFromSource.
			if (!this.EditObject(slot))
			{
				model.ImportFromSource(slot);
			}
			// These refreshes run whether or not the form was accepted, so the trees, charts and
			// diagram always reflect the add and whatever followed it.
			model.FlagOne = true;
			TreeViewBuilder.RefreshTrees();
			ChangeNotifier.NotifyObjectAdded(objectType);
			ChartPlotter.UpdateChart2();
			DiagramRenderer.RefreshDiagram();
			this.UpdateUndoState();
		}

		/// <summary>
		/// Assigns a task to a prediction block: a new task instance of the block, which
		/// PDTaskInstanceForm sets to an existing or a new task; Cancel removes it again.
		/// </summary>
		private void AssignTask(FaultTreeModel model, int blockIndex)
		{
			// The block is fetched by its index in the prediction-block list, and the new link is
			// placed in the block's own Links list.
			RbdBlock block = model.GetPdBlock(blockIndex);
			// The undo step is taken before AddLink, so undo also covers a kept assignment.
			model.RecordUndoStep(UndoAction.UndoKind.Add, "");
			// AddLink returns the index of the new link within block.Links, and that index is used
			// to fetch the link back.
			Link link = block.Links[block.AddLink()];
			// The dialog edits the link in place, not a copy, so removing the link on any result
			// other than OK is all it takes to drop it.
			if (new PDTaskInstanceForm(model, link).ShowDialog(this) != DialogResult.OK)
			{
				block.Links.Remove(link);
			}
			// AfterEdit runs on both outcomes, including after the link was removed again.
			this.AfterEdit(model);
		}

		/// <summary>
		/// Shows the form modally over the main window. An undo step is recorded only when the form
		/// returns OK, and it is recorded before apply copies the edits back, so the step precedes
		/// the change. On Cancel nothing is recorded and the original stays untouched, because the
		/// form only ever saw a copy.
		/// </summary>
		private bool ShowObjectForm(FaultTreeModel model, Form form, MethodInvoker apply)
		{
			if (form.ShowDialog(this) != DialogResult.OK)
			{
				return false;
			}
			model.RecordUndoStep(UndoAction.UndoKind.Edit, "");
			apply();
			return true;
		}

		/// <summary>
		/// Opens the object's property form on a copy; OK copies the edits back and refreshes the
		/// views. True when the edits were kept.
		/// </summary>
		internal bool EditObject(ObjectSlot slot)
		{
			// As in AddNew, a slot without a model falls back to the current project.
			FaultTreeModel model = slot.Target ?? StartupManager.GetCurrentProject();
			int index = slot.Index;
			bool changed = false;
			// A negative index opens no form and counts as unchanged.
			if (index < 0)
			{
				return false;
			}
			// Each case builds an empty object of the stored type, copies the original into it and
			// gives that copy to the form. The apply delegate copies it back only after OK. Kinds
			// with no case leave changed false.
			switch (slot.Kind)
			{
				case FaultTreeModel.ObjectType.GATE:
				{
					LogicGate original = model.GetGate(index);
					LogicGate edited = new LogicGate("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new GateForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.PRIMARYEVENTGROUP:
				{
					TreeItem2 original = model.GetPrimaryEventGroup(index);
					TreeItem2 edited = new TreeItem2("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new PrimaryEventGroupForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.PRIMARYEVENT:
				{
					EventData original = model.GetPrimaryEvent(index);
					EventData edited = new EventData("");
					edited.CopyFrom(original);
					// MarkChangedIfDifferent must run before CopyFrom, since it compares original
					// with edited and the two are identical once copied.
					changed = this.ShowObjectForm(model, new PrimaryEventForm(model, index, edited), delegate { EventData.MarkChangedIfDifferent(model, original, edited); original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.FTLABEL:
				{
					Annotation3 original = model.GetFtLabel(index);
					Annotation3 edited = new Annotation3("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new FTLabelForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.RBDBLOCK:
				{
					ComponentRecord original = model.GetRbdBlock(index);
					ComponentRecord edited = new ComponentRecord("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new RBDBlockForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.RBDCONNECTION:
				{
					SectionLayout original = model.GetRbdConnection(index);
					SectionLayout edited = new SectionLayout("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new RBDConnectionForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.RBDLABEL:
				{
					TextAnnotation original = model.GetRbdLabel(index);
					TextAnnotation edited = new TextAnnotation("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new RBDLabelForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.FAILUREMODEL:
				{
					RuleGroup original = model.GetFailureModel(index);
					RuleGroup edited = new RuleGroup("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new FailureModelForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.GENERICPARAMETER:
				{
					ReliabilityParameter original = model.GetGenericParameter(index);
					ReliabilityParameter edited = new ReliabilityParameter("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new GenericParameterForm(model, index, edited, slot), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.GENERICDATAGROUP:
				{
					TreeEntry original = model.GetGenericDataGroup(index);
					TreeEntry edited = new TreeEntry("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new GenericDataGroupForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.CCFMODELGROUP:
				{
					ProjectItem original = model.GetCcfModelGroup(index);
					ProjectItem edited = new ProjectItem("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new CCFModelGroupForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.CCFMODEL:
				{
					ComponentSpec original = model.GetCcfModel(index);
					ComponentSpec edited = new ComponentSpec("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new CCFModelForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.LIBRARYBITMAP:
				{
					ImageItem original = model.GetLibraryBitmap(index);
					ImageItem edited = new ImageItem("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new LibraryBitmapForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.LIBRARYBITMAPTYPE:
				{
					TreeItem original = model.GetLibraryBitmapType(index);
					TreeItem edited = new TreeItem("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new LibraryBitmapTypeForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.ETBRANCH:
				{
					EventNode original = model.GetEtBranch(index);
					EventNode edited = new EventNode("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new ETBranchForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.ETCOLUMNHEADER:
				{
					EventSequence original = model.GetEtColumnHeader(index);
					EventSequence edited = new EventSequence("");
					edited.CopyFrom(original);
					// This form also gets the slot's row, unlike the other forms here.
					changed = this.ShowObjectForm(model, new ETColumnForm(model, index, slot.Row, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.ETLABEL:
				{
					Annotation original = model.GetEtLabel(index);
					Annotation edited = new Annotation("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new ETLabelForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.CONSEQUENCE:
				{
					ItemSettings original = model.GetConsequence(index);
					ItemSettings edited = new ItemSettings("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new ConsequenceForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.MARKOVMODELGROUP:
				{
					TreeItemData2 original = model.GetMarkovModelGroup(index);
					TreeItemData2 edited = new TreeItemData2("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new MarkovModelGroupForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.MARKOVMODEL:
				{
					MarkovModel original = model.GetMarkovModel(index);
					MarkovModel edited = new MarkovModel("");
					edited.CopyFrom(original);
					// NotifyIfChanged compares original and edited, so it has to precede the
					// CopyFrom that makes them equal.
					changed = this.ShowObjectForm(model, new MarkovModelForm(model, index, edited, MarkovModelForm.MarkovFormMode.General), delegate { MarkovModel.NotifyIfChanged(model, original, edited, index); original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.WEIBULLSET:
				{
					WeibullAnalysis original = model.GetWeibullSet(index);
					WeibullAnalysis edited = new WeibullAnalysis("");
					edited.CopyFrom(original);
					// MarkStaleIfChanged compares the two objects and therefore runs before
					// CopyFrom.
					changed = this.ShowObjectForm(model, new WeibullSetForm(model, index, edited, default(WeibullSetForm.InitialTab)), delegate { WeibullAnalysis.MarkStaleIfChanged(model, original, edited); original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.WEIBULLSETTYPE:
				{
					TreeEntry2 original = model.GetWeibullSetType(index);
					TreeEntry2 edited = new TreeEntry2("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new WeibullSetTypeForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.GROWTHSET:
				{
					ReliabilityAnalysis original = model.GetGrowthSet(index);
					ReliabilityAnalysis edited = new ReliabilityAnalysis("");
					edited.CopyFrom(original);
					// FlagDifferences compares the two objects and therefore runs before CopyFrom.
					changed = this.ShowObjectForm(model, new GrowthSetForm(model, index, edited, default(GrowthSetForm.OpeningTab)), delegate { ReliabilityAnalysis.FlagDifferences(model, original, edited); original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.GROWTHSETTYPE:
				{
					LabelItem original = model.GetGrowthSetType(index);
					LabelItem edited = new LabelItem("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new GrowthSetTypeForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.ALLOCATIONBLOCK:
				{
					EventParameters original = model.GetAllocationBlock(index);
					EventParameters edited = new EventParameters("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new AllocationBlockForm(model, index, edited, default(AllocationBlockForm.StartTab)), delegate { original.CopyFrom(edited); });
					break;
				}
				// This guarded case sits above the plain PDBLOCK case so that rows of a block's
				// task table reach it; slot.Row selects the link within the block's Links.
				case FaultTreeModel.ObjectType.PDBLOCK when slot.IsEnabled && slot.TableKind == TableDefinition.TableKind.BlockTasks:
				{
					// A task instance of the block (its row in the block's task list).
					Link original = model.GetPdBlock(index).Links[slot.Row];
					Link edited = new Link();
					edited.CopyFrom(original);
					// Unlike AssignTask, the form here edits a copy of the link, and OK copies it
					// back.
					changed = this.ShowObjectForm(model, new PDTaskInstanceForm(model, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.PDBLOCK:
				{
					RbdBlock original = model.GetPdBlock(index);
					RbdBlock edited = new RbdBlock("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new PDBlockForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.PDDERATING:
				{
					StressItem original = model.GetPdDerating(index);
					StressItem edited = new StressItem("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new PDDeratingForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.PDTASK:
				{
					PdTask original = model.GetPdTask(index);
					PdTask edited = new PdTask("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new PDTaskForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.FMBLOCK:
				{
					ModelData original = model.GetFmBlock(index);
					ModelData edited = new ModelData("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new FMBlockForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.FMMODE:
				{
					FmMode original = model.GetFmMode(index);
					FmMode edited = new FmMode("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new FMModeForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.FMSEVERITY:
				{
					ReportNode original = model.GetFmSeverity(index);
					ReportNode edited = new ReportNode("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new FMSeverityForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.FMAPPORT:
				{
					ItemGroup original = model.GetFmApPort(index);
					ItemGroup edited = new ItemGroup("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new FMApportForm(model, index, edited, default(FMApportForm.ApportionMode)), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.FMPHRASE:
				{
					DescriptionEntry original = model.GetFmPhrase(index);
					DescriptionEntry edited = new DescriptionEntry("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new FMPhraseForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSACLASSIFICATION:
				{
					CacheEntry original = model.GetSsaClassification(index);
					CacheEntry edited = new CacheEntry("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSAClassificationForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSADETECTIONMETHOD:
				{
					ProjectTreeItem original = model.GetSsaDetectionMethod(index);
					ProjectTreeItem edited = new ProjectTreeItem("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSADetectionMethodForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSADETECTIONMETHODTYPE:
				{
					ItemRecord original = model.GetSsaDetectionMethodType(index);
					ItemRecord edited = new ItemRecord("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSADetectionMethodTypeForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSADOCUMENT:
				{
					FolderItem original = model.GetSsaDocument(index);
					FolderItem edited = new FolderItem("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSADocumentForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSADOCUMENTGROUP:
				{
					TreeItemRecord original = model.GetSsaDocumentGroup(index);
					TreeItemRecord edited = new TreeItemRecord("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSADocumentGroupForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSAEFFECT:
				{
					IntervalItem original = model.GetSsaEffect(index);
					IntervalItem edited = new IntervalItem("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSAEffectForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSAEFFECTTYPE:
				{
					SsaEffectType original = model.GetSsaEffectType(index);
					SsaEffectType edited = new SsaEffectType("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSAEffectTypeForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSAENVIRONMENT:
				{
					ScalarItem original = model.GetSsaEnvironment(index);
					ScalarItem edited = new ScalarItem("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSAEnvironmentForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSAFAILURE:
				{
					EventNode2 original = model.GetSsaFailure(index);
					EventNode2 edited = new EventNode2("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSAFailureForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSAFUNCTION:
				{
					ModelNodeData original = model.GetSsaFunction(index);
					ModelNodeData edited = new ModelNodeData("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSAFunctionForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSAPHASE:
				{
					ReportItem original = model.GetSsaPhase(index);
					ReportItem edited = new ReportItem("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSAPhaseForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSAPHRASE:
				{
					NodeData original = model.GetSsaPhrase(index);
					NodeData edited = new NodeData("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSAPhraseForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				case FaultTreeModel.ObjectType.SSAPHRASETYPE:
				{
					TreeItemData original = model.GetSsaPhraseType(index);
					TreeItemData edited = new TreeItemData("");
					edited.CopyFrom(original);
					changed = this.ShowObjectForm(model, new SSAPhraseTypeForm(model, index, edited), delegate { original.CopyFrom(edited); });
					break;
				}
				// The project form works on the model itself, with no copy. No undo step is
				// recorded on this path; only the dialog result sets changed.
				case FaultTreeModel.ObjectType.PROJECT:
					changed = new ProjectForm(model, ProjectForm.ProjectKind.Project).ShowDialog(this) == DialogResult.OK;
					break;
			}
			// Only a kept edit refreshes the views. Unlike AddNew and DeleteObjects, it refreshes
			// only the edited object's tree node and then the window title.
			if (changed)
			{
				model.FlagOne = true;
				TreeViewBuilder.RefreshNode(slot);
				ChangeNotifier.NotifyObjectChanged(slot);
				ChartPlotter.UpdateChart2();
				DiagramRenderer.RefreshDiagram();
				this.UpdateTitle();
			}
			return changed;
		}

		internal void EditObjectProperties(ObjectSlot slot)
		{
			// The result of EditObject is discarded here; callers that need to know whether edits
			// were kept call EditObject directly.
			this.EditObject(slot);
		}

		internal void DeleteObject(ObjectSlot slot, bool confirm)
		{
			// A single object goes through the same path as a multi-selection, with the current
			// selection cleared afterwards.
			SlotList slots = new SlotList();
			slots.Add(slot);
			this.DeleteObjects(slots, confirm, false);
		}

		/// <summary>
		/// Removes the objects (and what depends on them) after ObjectDeletionForm lists them, when
		/// asked to confirm.
		/// </summary>
		internal void DeleteObjects(SlotList slots, bool confirm, bool keepSelection)
		{
			// An empty list returns before any undo step or dialog.
			if (slots.GetCount() == 0)
			{
				return;
			}
			// All slots are treated as belonging to the first slot's model, falling back to the
			// current project.
			FaultTreeModel model = slots.GetFirstTarget() ?? StartupManager.GetCurrentProject();
			// A block's task instance goes from its block alone, not with the block.
			ObjectSlot first = slots.GetAt(0);
			// This applies only when the selection holds exactly that one task-table row. The link
			// at first.Row is removed with no confirmation dialog and no clipboard clearing; with
			// more slots, the row goes through the general path below instead.
			if (slots.GetCount() == 1 && first.Kind == FaultTreeModel.ObjectType.PDBLOCK && first.IsEnabled && first.TableKind == TableDefinition.TableKind.BlockTasks)
			{
				model.RecordUndoStep(UndoAction.UndoKind.Remove, "");
				model.GetPdBlock(first.Index).Links.RemoveAt(first.Row);
				this.AfterEdit(model);
				return;
			}
			// When confirm is false, no dialog is shown and the removal goes ahead directly.
			if (confirm && new ObjectDeletionForm(model, slots).ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// The undo step is recorded before the clipboard is cleared and the lists are
			// compacted, so it comes before any change to the model's lists.
			model.RecordUndoStep(UndoAction.UndoKind.Remove, "");
			StartupManager.ClearClipboardFor(model);
			model.CompactObjectLists(slots);
			model.FlagOne = true;
			// Callers that rebuild the selection themselves pass keepSelection true, which leaves
			// the diagram selection as it is.
			if (!keepSelection)
			{
				DiagramRenderer.ResetSelection();
			}
			TreeViewBuilder.RefreshTrees();
			// The notification goes to all listeners rather than naming each deleted type, since
			// the removal can reach objects of many types.
			ChangeNotifier.NotifyAll();
			ChartPlotter.UpdateChart2();
			DiagramRenderer.RefreshDiagram();
			this.UpdateUndoState();
		}

		internal void SelectObject(ObjectSlot slot)
		{
			// Selects the object's node in the tree for its kind, using the slot's model or the
			// current project.
			TreeViewBuilder.SelectPrimaryNode(slot.Kind, slot.Target ?? StartupManager.GetCurrentProject(), slot.Index);
		}

		internal void GoToListItem(ObjectSlot slot)
		{
			this.SelectObject(slot);
		}

		internal void GoToDiagramItem(ObjectSlot slot)
		{
			this.SelectObject(slot);
			// CenterOnObject receives no slot, so it runs after SelectObject has made this object
			// the selection.
			DiagramRenderer.CenterOnObject(true);
		}

		// ---- renaming a pasted hierarchy after its new parent ----

		internal void RenamePdBlockHierarchy(ObjectSlot slot, bool children)
		{
			// slot.Target must be set here; unlike the add and edit paths, these rename methods do
			// not fall back to the current project.
			FaultTreeModel model = slot.Target;
			RbdBlock block = model.GetPdBlock(slot.Index);
			// The block is renamed from its SourceIndex, the index of its parent block.
			block.Name = model.BuildObjectName(FaultTreeModel.ObjectType.PDBLOCK, block.SourceIndex);
			// Each call scans the whole block list for children, so renaming a tree of n blocks
			// costs up to n scans of n entries. The i != slot.Index check stops a block from being
			// treated as its own child. Example: block 4 has SourceIndex 0 and block 7 has
			// SourceIndex 4; renaming 0 reaches 4, and renaming 4 reaches 7.
			for (int i = 0; children && i < model.PdBlockCount(); i++)
			{
				if (i != slot.Index && model.GetPdBlock(i).SourceIndex == slot.Index)
				{
					this.RenamePdBlockHierarchy(new ObjectSlot(FaultTreeModel.ObjectType.PDBLOCK, model, i, -1, -1), true);
				}
			}
		}

		internal void RenamePdTaskHierarchy(ObjectSlot slot, bool children)
		{
			FaultTreeModel model = slot.Target;
			PdTask task = model.GetPdTask(slot.Index);
			// A task is renamed from its ParentIndex; children are found the same way the block
			// walk finds them.
			task.Name = model.BuildObjectName(FaultTreeModel.ObjectType.PDTASK, task.ParentIndex);
			for (int i = 0; children && i < model.PdTaskCount(); i++)
			{
				if (i != slot.Index && model.GetPdTask(i).ParentIndex == slot.Index)
				{
					this.RenamePdTaskHierarchy(new ObjectSlot(FaultTreeModel.ObjectType.PDTASK, model, i, -1, -1), true);
				}
			}
		}

		internal void RenameFmBlockHierarchy(ObjectSlot slot, bool children, bool modes)
		{
			FaultTreeModel model = slot.Target;
			ModelData block = model.GetFmBlock(slot.Index);
			// An FMECA block's parent is held in its Index field, so the name is built from that
			// parent.
			block.Name = model.BuildObjectName(FaultTreeModel.ObjectType.FMBLOCK, block.Index);
			// Each mode whose ItemIndex is this block is renamed after the block. This matches
			// AddNew, which names a new FMMODE with the block's index.
			for (int i = 0; modes && i < model.FmModeCount(); i++)
			{
				FmMode mode = model.GetFmMode(i);
				if (mode.ItemIndex == slot.Index)
				{
					mode.Name = model.BuildObjectName(FaultTreeModel.ObjectType.FMMODE, slot.Index);
				}
			}
			for (int i = 0; children && i < model.FmBlockCount(); i++)
			{
				if (i != slot.Index && model.GetFmBlock(i).Index == slot.Index)
				{
					// The modes flag is passed down, so the modes of every sub-block are renamed
					// as well.
					this.RenameFmBlockHierarchy(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, i, -1, -1), true, modes);
				}
			}
		}
			internal void RenameAllocationBlockHierarchy(ObjectSlot slot, bool children)
		{
			FaultTreeModel model = slot.Target;
			EventParameters block = model.GetAllocationBlock(slot.Index);
			// An allocation block's parent is held in its Index field; the child walk below
			// compares against that field.
			block.Name = model.BuildObjectName(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, block.Index);
			for (int i = 0; children && i < model.AllocationBlockCount(); i++)
			{
				if (i != slot.Index && model.GetAllocationBlock(i).Index == slot.Index)
				{
					this.RenameAllocationBlockHierarchy(new ObjectSlot(FaultTreeModel.ObjectType.ALLOCATIONBLOCK, model, i, -1, -1), true);
				}
			}
		}

		internal void RenameSsaFunctionHierarchy(ObjectSlot slot, bool children, bool failures)
		{
			FaultTreeModel model = slot.Target;
			ModelNodeData function = model.GetSsaFunction(slot.Index);
			// Functions are renamed through SetLabel with a name built from their ParentIndex,
			// rather than by assigning a Name property.
			model.SetLabel(FaultTreeModel.ObjectType.SSAFUNCTION, slot.Index, model.BuildObjectName(FaultTreeModel.ObjectType.SSAFUNCTION, function.ParentIndex));
			// Failures whose Index is this function are renamed after it. This happens after the
			// function itself and before its child functions.
			for (int i = 0; failures && i < model.SsaFailureCount(); i++)
			{
				if (model.GetSsaFailure(i).Index == slot.Index)
				{
					this.RenameSsaFailure(new ObjectSlot(FaultTreeModel.ObjectType.SSAFAILURE, model, i, -1, -1));
				}
			}
			for (int i = 0; children && i < model.SsaFunctionCount(); i++)
			{
				if (i != slot.Index && model.GetSsaFunction(i).ParentIndex == slot.Index)
				{
					// Both flags are passed down, so sub-functions and their failures are renamed
					// as well.
					this.RenameSsaFunctionHierarchy(new ObjectSlot(FaultTreeModel.ObjectType.SSAFUNCTION, model, i, -1, -1), true, failures);
				}
			}
		}

		internal void RenameSsaFailure(ObjectSlot slot)
		{
			FaultTreeModel model = slot.Target;
			EventNode2 failure = model.GetSsaFailure(slot.Index);
			// A failure's Index holds its function, so the name is built from that function's
			// index, as AddNew does when it creates an SSAFAILURE under an SSAFUNCTION.
			model.SetLabel(FaultTreeModel.ObjectType.SSAFAILURE, slot.Index, model.BuildObjectName(FaultTreeModel.ObjectType.SSAFAILURE, failure.Index));
		}

		internal void RenameSsaFailureHierarchy(ObjectSlot slot)
		{
			// A failure has no children here, so renaming its hierarchy is renaming the failure
			// alone.
			this.RenameSsaFailure(slot);
		}
	}
}
