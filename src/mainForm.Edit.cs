/*
 * Builds the main window's Edit menu, toolbar buttons and tree context menus, and routes their
 * commands to the project model and the tree, diagram and grid views. Every command works on one
 * selection. GetEditSelection takes it from StartupManager, or else from the selected node of the
 * tree recorded in editTreeView, which the tree events keep up to date. RefreshEditCommands sets
 * the enabled state of the menu items and buttons when the Edit menu opens. The context menus are
 * rebuilt on each opening as copies of those items, so both run the same handlers. Commands that
 * change a model call AfterEdit, which marks the model and refreshes each view.
 */
using System;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// The Edit commands of the main window: new objects of the active module's kinds, properties,
	/// delete, cut, copy, paste, paste special and undo, the object tables and the library
	/// projects; and the trees' selection, double-click, expand, context menu and drag handling.
	/// </summary>
	public partial class mainForm
	{
		/// <summary>
		/// The menu items are kept in fields so RefreshEditCommands can enable them and the context
		/// menus can copy their text and state.
		/// </summary>
		private ToolStripMenuItem newObjectMenuItem;
		private ToolStripMenuItem propertiesMenuItem;
		private ToolStripMenuItem deleteMenuItem;
		private ToolStripMenuItem undoMenuItem;
		private ToolStripMenuItem cutMenuItem;
		private ToolStripMenuItem copyMenuItem;
		private ToolStripMenuItem pasteMenuItem;
		private ToolStripMenuItem pasteSpecialMenuItem;
		private ToolStripMenuItem objectTableMenuItem;
		private ToolStripMenuItem expandMenuItem;
		private ToolStripMenuItem collapseMenuItem;
		private ToolStripMenuItem newLibraryMenuItem;
		private ToolStripMenuItem openLibraryMenuItem;
		private ToolStripMenuItem saveLibraryMenuItem;
		private ToolStripMenuItem closeLibraryMenuItem;
		private ToolStripButton undoToolButton;
		private ToolStripButton cutToolButton;
		private ToolStripButton copyToolButton;
		private ToolStripButton pasteToolButton;
		private ToolStripButton deleteToolButton;
		private ToolStripButton propertiesToolButton;
		// The tree the last tree command came from: the menus act on its selection when the
		// focus has gone elsewhere.
		private TreeView editTreeView;

		/// <summary>
		/// Must run after the four trees, the Edit menu, the main tool strip and the four context
		/// menus exist, because it attaches handlers to all of them.
		/// </summary>
		partial void InitializeEditCommands()
		{
			this.newObjectMenuItem = new ToolStripMenuItem(Translator.Translate("New"));
			// The empty item gives New a submenu, so its DropDownOpening event can fire;
			// FillNewItems then replaces the item with the real list.
			this.newObjectMenuItem.DropDownItems.Add(new ToolStripMenuItem(""));
			// The New submenu is rebuilt each time it opens, from the selection of the tree the
			// last tree command came from.
			this.newObjectMenuItem.DropDownOpening += delegate { this.FillNewItems(this.newObjectMenuItem.DropDownItems, this.GetEditTree()); };
			this.propertiesMenuItem = this.CreateEditItem("Properties...", Keys.None, this.propertiesMenuItem_Click);
			this.deleteMenuItem = this.CreateEditItem("Delete", Keys.None, this.deleteMenuItem_Click);
			this.undoMenuItem = this.CreateEditItem("Undo", Keys.Control | Keys.Z, this.undoMenuItem_Click);
			this.cutMenuItem = this.CreateEditItem("Cut", Keys.Control | Keys.X, this.cutMenuItem_Click);
			this.copyMenuItem = this.CreateEditItem("Copy", Keys.Control | Keys.C, this.copyMenuItem_Click);
			this.pasteMenuItem = this.CreateEditItem("Paste", Keys.Control | Keys.V, this.pasteMenuItem_Click);
			this.pasteSpecialMenuItem = this.CreateEditItem("Paste Special...", Keys.None, this.pasteSpecialMenuItem_Click);
			this.objectTableMenuItem = this.CreateEditItem("Object Table...", Keys.None, this.objectTableMenuItem_Click);
			this.expandMenuItem = this.CreateEditItem("Expand", Keys.None, this.expandMenuItem_Click);
			this.collapseMenuItem = this.CreateEditItem("Collapse", Keys.None, this.collapseMenuItem_Click);
			this.newLibraryMenuItem = this.CreateEditItem("New Library", Keys.None, this.newLibraryMenuItem_Click);
			this.openLibraryMenuItem = this.CreateEditItem("Open Library...", Keys.None, this.openLibraryMenuItem_Click);
			this.saveLibraryMenuItem = this.CreateEditItem("Save Library As...", Keys.None, this.saveLibraryMenuItem_Click);
			this.closeLibraryMenuItem = this.CreateEditItem("Close Library", Keys.None, this.closeLibraryMenuItem_Click);
			this.editMenu.DropDownItems.AddRange(new ToolStripItem[] { this.undoMenuItem, new ToolStripSeparator(), this.newObjectMenuItem, this.propertiesMenuItem, this.deleteMenuItem, new ToolStripSeparator(), this.cutMenuItem, this.copyMenuItem, this.pasteMenuItem, this.pasteSpecialMenuItem, new ToolStripSeparator(), this.objectTableMenuItem, this.expandMenuItem, this.collapseMenuItem, new ToolStripSeparator(), this.newLibraryMenuItem, this.openLibraryMenuItem, this.saveLibraryMenuItem, this.closeLibraryMenuItem });
			// Enabled states are worked out only when the menu opens, so they match the current
			// selection and analysis state.
			this.editMenu.DropDownOpening += delegate { this.RefreshEditCommands(); };
			// The toolbar buttons share the menu items' click handlers, so a button and its menu
			// item always do the same thing.
			this.undoToolButton = this.CreateEditButton("Undo", this.undoMenuItem_Click);
			this.cutToolButton = this.CreateEditButton("Cut", this.cutMenuItem_Click);
			this.copyToolButton = this.CreateEditButton("Copy", this.copyMenuItem_Click);
			this.pasteToolButton = this.CreateEditButton("Paste", this.pasteMenuItem_Click);
			this.deleteToolButton = this.CreateEditButton("Delete", this.deleteMenuItem_Click);
			this.propertiesToolButton = this.CreateEditButton("Properties", this.propertiesMenuItem_Click);
			this.mainToolStrip.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), this.undoToolButton, this.cutToolButton, this.copyToolButton, this.pasteToolButton, this.deleteToolButton, this.propertiesToolButton });
			// All four trees get the same handlers; each handler tells the trees apart by
			// comparing the sender with the tree fields.
			foreach (TreeView treeView in new TreeView[] { this.primaryTreeView, this.secondaryTreeView, this.netTreeView, this.libraryTreeView })
			{
				treeView.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
				treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
				treeView.NodeMouseDoubleClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseDoubleClick);
				treeView.AfterExpand += new TreeViewEventHandler(this.treeView_AfterExpandOrCollapse);
				treeView.AfterCollapse += new TreeViewEventHandler(this.treeView_AfterExpandOrCollapse);
				treeView.ItemDrag += new ItemDragEventHandler(this.treeView_ItemDrag);
				treeView.KeyDown += new KeyEventHandler(this.treeView_KeyDown);
				// Entering a tree records it, so a later menu command still acts on that tree
				// after the focus has moved to the menu.
				treeView.Enter += delegate(object sender, EventArgs e) { this.editTreeView = (TreeView)sender; };
			}
			foreach (ContextMenuStrip menu in new ContextMenuStrip[] { this.faultTreeContextMenu, this.eventTreeContextMenu, this.netTreeContextMenu, this.libraryTreeContextMenu })
			{
				// The placeholder keeps the strip from being empty when it opens;
				// treeContextMenu_Opening clears it and fills in the real commands.
				menu.Items.Add(new ToolStripMenuItem(""));
				menu.Opening += new System.ComponentModel.CancelEventHandler(this.treeContextMenu_Opening);
			}
		}

		/// <summary>
		/// Keys.None leaves the item without a shortcut; the text is translated once, when the item
		/// is created.
		/// </summary>
		private ToolStripMenuItem CreateEditItem(string text, Keys keys, EventHandler handler)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(Translator.Translate(text));
			item.ShortcutKeys = keys;
			item.Click += handler;
			return item;
		}

		private ToolStripButton CreateEditButton(string text, EventHandler handler)
		{
			ToolStripButton button = new ToolStripButton(Translator.Translate(text));
			button.DisplayStyle = ToolStripItemDisplayStyle.Text;
			button.Click += handler;
			return button;
		}

		/// <summary>
		/// The null check lets this be called before InitializeEditCommands has created the items,
		/// and it then does nothing.
		/// </summary>
		partial void RefreshEditCommands()
		{
			if (this.undoMenuItem == null)
			{
				return;
			}
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// While an analysis or a Markov calculation runs, every command that changes the model
			// is disabled.
			bool running = AnalysisState.IsAnalysisRunning() || MarkovCalculator.IsRunning();
			SlotList selection = this.GetEditSelection();
			// Properties and paste need exactly one object, so a fresh slot is used when the count
			// is 0 or 2 or more; with two gates selected, Delete is enabled but Properties is not.
			ObjectSlot single = selection.GetCount() == 1 ? selection.GetAt(0) : new ObjectSlot();
			bool objects = false;
			for (int i = 0; i < selection.GetCount(); i++)
			{
				// One editable object in the selection is enough to enable Delete, Cut and Copy;
				// the handlers skip the slots that are not editable.
				objects |= mainForm.IsEditableObject(selection.GetAt(i));
			}
			ModuleLicense.ModuleKind module = ModuleLicense.GetActiveModule();
			this.undoMenuItem.Enabled = !running && project != null && project.UndoStepCount() > 0;
			this.newObjectMenuItem.Enabled = !running;
			this.propertiesMenuItem.Enabled = !running && single.Index >= 0;
			this.deleteMenuItem.Enabled = !running && objects;
			this.cutMenuItem.Enabled = !running && objects;
			this.copyMenuItem.Enabled = !running && objects;
			// The menu's Paste needs a single target with a real kind, while the toolbar button
			// checks only the clipboard; pasteMenuItem_Click returns when the target is missing.
			this.pasteMenuItem.Enabled = !running && StartupManager.clipboard != null && StartupManager.clipboard.GetCount() > 0 && single.Kind != FaultTreeModel.ObjectType.NULLOBJECT;
			this.pasteMenuItem.Text = StartupManager.clipboard != null ? StartupManager.GetPasteDescription() : Translator.Translate("Paste");
			// Paste Special has dialogs only for FMECA and Safety Assessment, which matches the
			// two branches of pasteSpecialMenuItem_Click.
			this.pasteSpecialMenuItem.Enabled = !running && (module == ModuleLicense.ModuleKind.FMECA || module == ModuleLicense.ModuleKind.Safety_Assessment);
			this.objectTableMenuItem.Enabled = !running;
			// Save and Close need a node of some library selected in the secondary tree; Save is
			// enabled whenever Close is.
			this.closeLibraryMenuItem.Enabled = !running && this.GetSelectedLibraryIndex() != -1;
			this.saveLibraryMenuItem.Enabled = this.closeLibraryMenuItem.Enabled;
			this.undoMenuItem.Text = Translator.Translate("Undo");
			if (this.undoMenuItem.Enabled)
			{
				// The kind of the most recent undo step is added to the text, for example "Undo
				// Paste"; Enabled guarantees project is set and the step count is above zero.
				this.undoMenuItem.Text += " " + project.GetUndoStep(project.UndoStepCount() - 1).kind.ToString();
			}
			this.undoToolButton.Enabled = this.undoMenuItem.Enabled;
			this.cutToolButton.Enabled = this.cutMenuItem.Enabled;
			this.copyToolButton.Enabled = this.copyMenuItem.Enabled;
			this.pasteToolButton.Enabled = !running && StartupManager.clipboard != null && StartupManager.clipboard.GetCount() > 0;
			this.deleteToolButton.Enabled = this.deleteMenuItem.Enabled;
			this.propertiesToolButton.Enabled = this.propertiesMenuItem.Enabled;
		}

		// ---- selection ----

		private TreeView GetEditTree()
		{
			// With no tree used yet, commands act on the primary tree.
			return this.editTreeView ?? this.primaryTreeView;
		}

		/// <summary>
		/// The focused tree's, grid's or diagram's selection; with none focused (a menu has the
		/// focus), the selected node of the tree used last.
		/// </summary>
		private SlotList GetEditSelection()
		{
			// The shared selection of the focused tree, grid or diagram comes first; the tree's
			// node is used only when that is empty and the diagram doesn't have the focus.
			SlotList selection = StartupManager.GetAllSelectedObjects();
			TreeView treeView = this.GetEditTree();
			// SelectedNode.TreeView equal to the tree means the node is still attached to it, and
			// not left over from a rebuild.
			if (selection.GetCount() == 0 && !DiagramRenderer.HasFocus() && treeView.SelectedNode != null && treeView.SelectedNode.TreeView == treeView && treeView.SelectedNode.Tag is ObjectSlot)
			{
				ObjectSlot slot = new ObjectSlot();
				// Copying the tag means later changes to the node's slot can't change the
				// selection that was taken.
				slot.CopyFrom((ObjectSlot)treeView.SelectedNode.Tag);
				if (slot.Kind != FaultTreeModel.ObjectType.NULLOBJECT)
				{
					selection.Add(slot);
				}
			}
			return selection;
		}

		/// <summary>An object of the model (not a section header nor the project itself).</summary>
		private static bool IsEditableObject(ObjectSlot slot)
		{
			// Section headers have index -1, so the index test keeps them out, along with the
			// project and null kinds.
			return slot.Index >= 0 && slot.Kind != FaultTreeModel.ObjectType.PROJECT && slot.Kind != FaultTreeModel.ObjectType.NULLOBJECT;
		}

		/// <summary>
		/// Returns a fresh slot unless exactly one object is selected; callers test its Index or
		/// Kind before using it.
		/// </summary>
		private ObjectSlot GetSingleEditSelection()
		{
			SlotList selection = this.GetEditSelection();
			return selection.GetCount() == 1 ? selection.GetAt(0) : new ObjectSlot();
		}

		/// <summary>The index of the library the library tree's selection belongs to, or -1.</summary>
		private int GetSelectedLibraryIndex()
		{
			// Only the secondary tree is looked at, and only when its selected node is attached
			// and has a slot tag.
			if (this.secondaryTreeView.SelectedNode == null || this.secondaryTreeView.SelectedNode.TreeView != this.secondaryTreeView || !(this.secondaryTreeView.SelectedNode.Tag is ObjectSlot))
			{
				return -1;
			}
			// The library is found by comparing model references, so the index returned is its
			// position in StartupManager's library list.
			FaultTreeModel model = ((ObjectSlot)this.secondaryTreeView.SelectedNode.Tag).Target;
			for (int i = 0; i < StartupManager.GetLibraryCount(); i++)
			{
				if (StartupManager.GetLibrary(i) == model)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// Marks the model with FlagOne and refreshes the trees, change listeners, chart, diagram
		/// and undo state. A model that is not the current project is a library, and it also gets
		/// the full tree rebuild.
		/// </summary>
		private void AfterEdit(FaultTreeModel model)
		{
			model.FlagOne = true;
			TreeViewBuilder.RefreshTrees();
			if (model != StartupManager.GetCurrentProject())
			{
				TreeViewBuilder.RefreshTreesFull();
			}
			ChangeNotifier.NotifyAll();
			ChartPlotter.UpdateChart2();
			DiagramRenderer.RefreshDiagram();
			this.UpdateUndoState();
		}

		// ---- new, properties, delete ----

		/// <summary>
		/// Fills a New menu: members of the selected group or block, then one item per kind the
		/// tree shows a section for (the active module's kinds).
		/// </summary>
		private void FillNewItems(ToolStripItemCollection items, TreeView treeView)
		{
			// The collection is cleared first, because the same submenu is filled again each time
			// it opens.
			items.Clear();
			FaultTreeModel model = StartupManager.GetCurrentProject();
			ObjectSlot selected = new ObjectSlot();
			if (treeView.SelectedNode != null && treeView.SelectedNode.TreeView == treeView && treeView.SelectedNode.Tag is ObjectSlot)
			{
				selected.CopyFrom((ObjectSlot)treeView.SelectedNode.Tag);
				// An object from a library adds its new objects to that library; otherwise the
				// current project is used.
				model = selected.Target ?? model;
			}
			if (selected.Index >= 0)
			{
				// Asks for the type each kind of addition would create under the selected object.
				// A type equal to the selected object's kind means the kind doesn't apply. A type
				// that repeats the InGroup type is left out, so each entry appears once.
				foreach (mainForm.AddItemKind kind in new mainForm.AddItemKind[] { mainForm.AddItemKind.InGroup, mainForm.AddItemKind.Parameter, mainForm.AddItemKind.FailureMode, mainForm.AddItemKind.Child })
				{
					FaultTreeModel.ObjectType objectType = mainForm.GetNewObjectType(selected, kind);
					if (objectType != selected.Kind && (kind == mainForm.AddItemKind.InGroup || objectType != mainForm.GetNewObjectType(selected, mainForm.AddItemKind.InGroup)))
					{
						items.Add(this.CreateNewItem(selected, kind, objectType));
					}
				}
				// Blocks hold blocks of their own kind.
				if (selected.Kind == FaultTreeModel.ObjectType.FMBLOCK || selected.Kind == FaultTreeModel.ObjectType.PDBLOCK || selected.Kind == FaultTreeModel.ObjectType.ALLOCATIONBLOCK)
				{
					items.Add(this.CreateNewItem(selected, mainForm.AddItemKind.Block, selected.Kind));
				}
				if (selected.Kind == FaultTreeModel.ObjectType.SSAFUNCTION)
				{
					items.Add(this.CreateNewItem(selected, mainForm.AddItemKind.Function, FaultTreeModel.ObjectType.SSAFUNCTION));
				}
				// A separator is added only when member items were added, to part them from the
				// section items that follow.
				if (items.Count > 0)
				{
					items.Add(new ToolStripSeparator());
				}
			}
			// Each root is searched for section headers of the chosen model, giving one New entry
			// per section the tree shows.
			foreach (TreeNode node in treeView.Nodes)
			{
				this.AddSectionItems(items, node, model);
			}
			// A disabled "(none)" entry keeps the submenu from opening empty.
			if (items.Count == 0)
			{
				ToolStripMenuItem none = new ToolStripMenuItem(Translator.Translate("(none)"));
				none.Enabled = false;
				items.Add(none);
			}
		}

		/// <summary>
		/// Puts a new object under the group, type or block it was added at, through the field
		/// the trees read its parent from.
		/// </summary>
		private static void SetNewObjectParent(FaultTreeModel model, FaultTreeModel.ObjectType objectType, int index, int parentIndex)
		{
			// Each object kind keeps its parent in a differently named field, so the switch picks
			// the field the trees read. A negative parent index leaves the object at the top
			// level, and kinds not listed are not changed.
			if (parentIndex < 0)
			{
				return;
			}
			switch (objectType)
			{
				case FaultTreeModel.ObjectType.FAILUREMODEL:
					model.GetFailureModel(index).Index = parentIndex;
					break;
				case FaultTreeModel.ObjectType.GENERICPARAMETER:
					model.GetGenericParameter(index).Index = parentIndex;
					break;
				case FaultTreeModel.ObjectType.LIBRARYBITMAP:
					model.GetLibraryBitmap(index).Index = parentIndex;
					break;
				case FaultTreeModel.ObjectType.PDBLOCK:
					model.GetPdBlock(index).SourceIndex = parentIndex;
					break;
				case FaultTreeModel.ObjectType.PDTASK:
					model.GetPdTask(index).ParentIndex = parentIndex;
					break;
				case FaultTreeModel.ObjectType.FMMODE:
					model.GetFmMode(index).ItemIndex = parentIndex;
					break;
				case FaultTreeModel.ObjectType.FMBLOCK:
					model.GetFmBlock(index).Index = parentIndex;
					break;
				case FaultTreeModel.ObjectType.ALLOCATIONBLOCK:
					model.GetAllocationBlock(index).Index = parentIndex;
					break;
				case FaultTreeModel.ObjectType.WEIBULLSET:
					model.GetWeibullSet(index).SelectedIndex = parentIndex;
					break;
				case FaultTreeModel.ObjectType.GROWTHSET:
					model.GetGrowthSet(index).SelectedRow = parentIndex;
					break;
				case FaultTreeModel.ObjectType.CCFMODEL:
					model.GetCcfModel(index).Index = parentIndex;
					break;
				case FaultTreeModel.ObjectType.PRIMARYEVENT:
					// A primary event gets a new child entry added, and that entry's Index holds
					// the group, rather than a field on the event itself.
					model.GetPrimaryEvent(index).GetChild(model.GetPrimaryEvent(index).AddChild()).Index = parentIndex;
					break;
				case FaultTreeModel.ObjectType.MARKOVMODEL:
					model.GetMarkovModel(index).GroupIndex = parentIndex;
					break;
				case FaultTreeModel.ObjectType.SSADOCUMENT:
					model.GetSsaDocument(index).Position = parentIndex;
					break;
				case FaultTreeModel.ObjectType.SSADETECTIONMETHOD:
					model.GetSsaDetectionMethod(index).ParentIndex = parentIndex;
					break;
				case FaultTreeModel.ObjectType.SSAEFFECT:
					model.GetSsaEffect(index).ParentId = parentIndex;
					break;
				case FaultTreeModel.ObjectType.SSAPHRASE:
					model.GetSsaPhrase(index).ParentId = parentIndex;
					break;
				case FaultTreeModel.ObjectType.SSAFUNCTION:
					model.GetSsaFunction(index).ParentIndex = parentIndex;
					break;
				case FaultTreeModel.ObjectType.SSAFAILURE:
					model.GetSsaFailure(index).Index = parentIndex;
					break;
			}
		}

		/// <summary>
		/// A depth-first search that stops at the first node that is a section header of this
		/// model. Its children are not searched, and sections of other models fail the Target test.
		/// </summary>
		private void AddSectionItems(ToolStripItemCollection items, TreeNode node, FaultTreeModel model)
		{
			ObjectSlot slot = node.Tag as ObjectSlot;
			if (slot != null && slot.Index == -1 && slot.Target == model && slot.Kind != FaultTreeModel.ObjectType.NULLOBJECT && slot.Kind != FaultTreeModel.ObjectType.PROJECT)
			{
				// The section's own kind is what its New entry creates, at section level, since
				// Index is -1.
				items.Add(this.CreateNewItem(slot, mainForm.AddItemKind.Item, slot.Kind));
				// The Events section holds the events of no group as well as the groups.
				if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENTGROUP)
				{
					items.Add(this.CreateNewItem(slot, mainForm.AddItemKind.InGroup, FaultTreeModel.ObjectType.PRIMARYEVENT));
				}
				return;
			}
			foreach (TreeNode child in node.Nodes)
			{
				this.AddSectionItems(items, child, model);
			}
		}

		private ToolStripMenuItem CreateNewItem(ObjectSlot target, mainForm.AddItemKind kind, FaultTreeModel.ObjectType objectType)
		{
			// The handler keeps its own copy of the slot, because the tree may be rebuilt before
			// the item is clicked.
			ObjectSlot slot = new ObjectSlot();
			slot.CopyFrom(target);
			ToolStripMenuItem item = new ToolStripMenuItem(FaultTreeModel.GetObjectKindName(objectType) + "...");
			item.Click += delegate { mainForm.AddObject(slot, kind); };
			return item;
		}

		private void propertiesMenuItem_Click(object sender, EventArgs e)
		{
			// Properties acts only on a single selected object; with none or several, the click
			// does nothing.
			ObjectSlot slot = this.GetSingleEditSelection();
			if (slot.Index >= 0)
			{
				this.EditObject(slot);
			}
		}

		private void deleteMenuItem_Click(object sender, EventArgs e)
		{
			// Section headers, the project and null slots are dropped before deleting, so only
			// model objects reach DeleteObjects.
			SlotList selection = this.GetEditSelection();
			SlotList slots = new SlotList();
			for (int i = 0; i < selection.GetCount(); i++)
			{
				if (mainForm.IsEditableObject(selection.GetAt(i)))
				{
					slots.Add(selection.GetAt(i));
				}
			}
			this.DeleteObjects(slots, true, false);
			// Deleting from a library needs the full tree rebuild, as in AfterEdit; deleting from
			// the current project does not.
			if (slots.GetCount() > 0 && slots.GetFirstTarget() != null && slots.GetFirstTarget() != StartupManager.GetCurrentProject())
			{
				TreeViewBuilder.RefreshTreesFull();
			}
		}

		// ---- clipboard and undo ----

		private void CopySelection(bool cut)
		{
			// Each editable object is copied through CloneForPaste. With nothing editable
			// selected, the method returns before PruneUnreachable, so the clipboard is left
			// unchanged.
			SlotList selection = this.GetEditSelection();
			SlotList slots = new SlotList();
			for (int i = 0; i < selection.GetCount(); i++)
			{
				if (mainForm.IsEditableObject(selection.GetAt(i)))
				{
					ObjectSlot slot = StartupManager.CloneForPaste(selection.GetAt(i));
					// A failure model is cut or copied alone, as the paste routines take it
					// (CloneForPaste stands it for its whole group).
					if (selection.GetAt(i).Kind == FaultTreeModel.ObjectType.FAILUREMODEL)
					{
						slot.CopyFrom(selection.GetAt(i));
					}
					slots.Add(slot);
				}
			}
			if (slots.GetCount() == 0)
			{
				return;
			}
			// The model of the first slot is called with the copied slots and the cut flag;
			// RefreshMenus then shows the new paste state.
			slots.GetFirstTarget().PruneUnreachable(slots, cut);
			this.RefreshMenus();
		}

		private void cutMenuItem_Click(object sender, EventArgs e)
		{
			this.CopySelection(true);
		}

		private void copyMenuItem_Click(object sender, EventArgs e)
		{
			this.CopySelection(false);
		}

		private void pasteMenuItem_Click(object sender, EventArgs e)
		{
			// Paste needs exactly one target with a real kind and a non-empty clipboard; otherwise
			// nothing happens.
			ObjectSlot target = this.GetSingleEditSelection();
			if (target.Kind == FaultTreeModel.ObjectType.NULLOBJECT || StartupManager.clipboard.GetCount() == 0)
			{
				return;
			}
			FaultTreeModel model = target.Target ?? StartupManager.GetCurrentProject();
			// The resolved model is written back into the target, so PasteObjects gets a target
			// with a model even when the slot had none.
			target.Target = model;
			// This flag is read before the paste and decides whether the clipboard is cleared
			// afterwards.
			bool cut = StartupManager.hasPendingStartup;
			// The undo step is recorded before the paste, so Undo brings back the state from
			// before it.
			model.RecordUndoStep(UndoAction.UndoKind.Paste, "");
			CursorManager.SetWaitCursors();
			StateFlags result = model.PasteObjects(target);
			CursorManager.ResetCursors();
			// Only when the result has IsLocked set does the paste count as done and the views get
			// refreshed.
			if (result.IsLocked)
			{
				// A cut's items have moved: their old places are gone.
				if (cut)
				{
					StartupManager.ClearClipboardFor(model);
				}
				this.AfterEdit(model);
			}
		}

		private void pasteSpecialMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			bool fmeca = ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.FMECA;
			// The dialog is opened for FMECA or Safety Assessment, the two modules for which
			// RefreshEditCommands enables this command.
			FMSSAPasteSpecialForm form = new FMSSAPasteSpecialForm(project, fmeca ? FMSSAPasteSpecialForm.AnalysisKind.Fmeca : FMSSAPasteSpecialForm.AnalysisKind.Ssa);
			if (form.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			CursorManager.SetWaitCursors();
			bool all = form.pasteScope == FMSSAPasteSpecialForm.PasteScope.All;
			// The scope chosen in the dialog, all or not all, is passed on to the loader that fits
			// the module.
			StateFlags result = fmeca ? project.LoadFaultModels(all) : project.LoadSsaFunctions(all);
			CursorManager.ResetCursors();
			if (result.IsLocked)
			{
				this.AfterEdit(project);
			}
		}

		private void undoMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			CursorManager.SetWaitCursors();
			// Undo reports whether a step was undone; on false, the diagram selection and views
			// are left as they are.
			bool undone = project.Undo();
			CursorManager.ResetCursors();
			if (undone)
			{
				DiagramRenderer.ResetSelection();
				this.AfterProjectChanged();
				this.UpdateUndoState();
			}
		}

		// ---- object tables ----

		private void objectTableMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			ObjectSlot slot = this.GetSingleEditSelection();
			if (slot.Kind == FaultTreeModel.ObjectType.NULLOBJECT || slot.Kind == FaultTreeModel.ObjectType.PROJECT)
			{
				// With no object or only the project selected, a section-level slot (index -1) of
				// the module's main kind is used instead, so the table opens for the whole module.
				slot = new ObjectSlot(this.GetModuleTableKind(), project, -1, -1, -1);
			}
			Form form;
			// FMECA blocks and modes, the tree and RBD kinds, and all other kinds each open a
			// different table form.
			switch (slot.Kind)
			{
				case FaultTreeModel.ObjectType.FMBLOCK:
				case FaultTreeModel.ObjectType.FMMODE:
					form = new FMBlockTableForm(slot.Target ?? project);
					break;
				case FaultTreeModel.ObjectType.GATE:
				case FaultTreeModel.ObjectType.PRIMARYEVENT:
				case FaultTreeModel.ObjectType.ETBRANCH:
				case FaultTreeModel.ObjectType.RBDBLOCK:
				case FaultTreeModel.ObjectType.RBDNODE:
				case FaultTreeModel.ObjectType.RBDLABEL:
					form = new FTETTableForm(slot);
					break;
				default:
					form = new ObjectTableForm(slot, true, true);
					break;
			}
			form.ShowDialog(this);
			// The views and undo state are refreshed however the dialog was closed, since a table
			// can change objects before it closes.
			this.RefreshView();
			this.UpdateUndoState();
		}

		/// <summary>The kind whose table a module shows when nothing is selected.</summary>
		private FaultTreeModel.ObjectType GetModuleTableKind()
		{
			// Modules not listed here, such as fault trees, fall back to gates.
			switch (ModuleLicense.GetActiveModule())
			{
				case ModuleLicense.ModuleKind.Prediction:
					return FaultTreeModel.ObjectType.PDBLOCK;
				case ModuleLicense.ModuleKind.FMECA:
					return FaultTreeModel.ObjectType.FMBLOCK;
				case ModuleLicense.ModuleKind.RBD:
					return FaultTreeModel.ObjectType.RBDBLOCK;
				case ModuleLicense.ModuleKind.Event_Tree:
					return FaultTreeModel.ObjectType.ETBRANCH;
				case ModuleLicense.ModuleKind.Markov:
					return FaultTreeModel.ObjectType.MARKOVMODEL;
				case ModuleLicense.ModuleKind.Weibull:
					return FaultTreeModel.ObjectType.WEIBULLSET;
				case ModuleLicense.ModuleKind.Reliability_Growth:
					return FaultTreeModel.ObjectType.GROWTHSET;
				case ModuleLicense.ModuleKind.Reliability_Allocation:
					return FaultTreeModel.ObjectType.ALLOCATIONBLOCK;
				case ModuleLicense.ModuleKind.Safety_Assessment:
					return FaultTreeModel.ObjectType.SSAFUNCTION;
			}
			return FaultTreeModel.ObjectType.GATE;
		}

		// ---- expand and collapse ----

		private void expandMenuItem_Click(object sender, EventArgs e)
		{
			// Each tree has its own TreeViewBuilder call. The last branch covers the library tree,
			// which is also the only other tree the edit tree can be.
			TreeView treeView = this.GetEditTree();
			if (treeView == this.primaryTreeView)
			{
				TreeViewBuilder.ExpandSelectedPrimary();
			}
			else if (treeView == this.secondaryTreeView)
			{
				TreeViewBuilder.ExpandSelectedSecondary();
			}
			else if (treeView == this.netTreeView)
			{
				TreeViewBuilder.ExpandNetSelected();
			}
			else
			{
				TreeViewBuilder.ExpandLibrarySelected();
			}
		}

		private void collapseMenuItem_Click(object sender, EventArgs e)
		{
			TreeView treeView = this.GetEditTree();
			if (treeView == this.primaryTreeView)
			{
				TreeViewBuilder.CollapseSelectedPrimary();
			}
			else if (treeView == this.secondaryTreeView)
			{
				TreeViewBuilder.CollapseSelectedSecondary();
			}
			else if (treeView == this.netTreeView)
			{
				TreeViewBuilder.CollapseNetSelected();
			}
			else
			{
				TreeViewBuilder.CollapseLibrarySelected();
			}
		}

		// ---- library projects ----

		private void newLibraryMenuItem_Click(object sender, EventArgs e)
		{
			// The new library gets the next generated name, and the library tab is brought to the
			// front so it can be seen.
			StartupManager.AddLibrary(StartupManager.NextLibraryName(true));
			TreeViewBuilder.RefreshTreesFull();
			this.treeTabControl.SelectedTab = this.libraryTreePage;
			this.RefreshMenus();
		}

		private void openLibraryMenuItem_Click(object sender, EventArgs e)
		{
			OpenFileDialog dialog = new OpenFileDialog();
			dialog.Filter = StartupManager.BuildFileDialogFilter(true);
			dialog.InitialDirectory = StartupSettings.CachedProjectLocation;
			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// The library is added before loading, so the loader has a model to fill; a failed
			// load removes it again.
			int index = StartupManager.AddLibrary(StartupManager.NextLibraryName(true));
			CursorManager.SetWaitCursors();
			bool opened = ProjectFile.LoadProject(StartupManager.GetLibrary(index), dialog.FileName, ProjectFile.GetAccessMode(dialog.FileName), true, null);
			CursorManager.ResetCursors();
			if (!opened)
			{
				StartupManager.RemoveLibrary(index);
			}
			// The trees are rebuilt whether or not the load worked, so a removed library leaves no
			// nodes behind.
			TreeViewBuilder.RefreshTreesFull();
			this.treeTabControl.SelectedTab = this.libraryTreePage;
			this.RefreshMenus();
		}

		private void saveLibraryMenuItem_Click(object sender, EventArgs e)
		{
			// Only the library of the selected node is saved; with no library node selected,
			// nothing happens.
			int index = this.GetSelectedLibraryIndex();
			if (index == -1)
			{
				return;
			}
			FaultTreeModel library = StartupManager.GetLibrary(index);
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = StartupManager.BuildFileDialogFilter(true);
			dialog.DefaultExt = StartupManager.GetProjectFileExtension();
			dialog.InitialDirectory = StartupSettings.CachedProjectLocation;
			dialog.FileName = library.FileName;
			// The file name and the cleared FlagOne are set only after SaveProject succeeds, so a
			// failed save keeps the library marked as changed.
			if (dialog.ShowDialog(this) == DialogResult.OK && ProjectFile.SaveProject(library, dialog.FileName, null))
			{
				library.FileName = dialog.FileName;
				library.FlagOne = false;
				TreeViewBuilder.RefreshTreesFull();
			}
		}

		private void closeLibraryMenuItem_Click(object sender, EventArgs e)
		{
			int index = this.GetSelectedLibraryIndex();
			if (index == -1)
			{
				return;
			}
			// Clipboard entries from the library are dropped before it is removed, so a later
			// paste can't refer to a closed model.
			StartupManager.ClearClipboardFor(StartupManager.GetLibrary(index));
			StartupManager.RemoveLibrary(index);
			TreeViewBuilder.RefreshTreesFull();
			this.RefreshMenus();
		}

		// ---- tree events ----

		/// <summary>
		/// A project tree selection shows the selected page of the diagram (RBD block, gate,
		/// Markov model) and refreshes the grid, plot and menus; a parts library group becomes the
		/// current parts category.
		/// </summary>
		private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The sender becomes the edit tree here, as well as in Enter, so selecting with the
			// mouse or keys also sets the tree later commands use.
			this.editTreeView = (TreeView)sender;
			if (sender == this.libraryTreeView)
			{
				// A library tree selection only changes the parts category and its lists; the
				// diagram is not touched.
				TreeViewBuilder.ApplyLibrarySelection();
				PartsLibrary.RefreshPartsList();
				ChangeNotifier.RefreshGrids();
				this.RefreshMenus();
				return;
			}
			ObjectSlot slot = e.Node != null ? e.Node.Tag as ObjectSlot : null;
			// Only objects in the primary tree move the diagram; headers (index -1) and the
			// secondary tree just refresh the menus.
			if (sender == this.primaryTreeView && slot != null && slot.Index >= 0 && slot.Target != null)
			{
				FaultTreeModel model = slot.Target;
				if (slot.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					model.RootBlockIndex = slot.Index;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.GATE)
				{
					model.RootGateIndex = slot.Index;
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.PRIMARYEVENT && StartupManager.FindEventTreeIndex(model, slot.Index) != -1)
				{
					// An event that starts an event tree shows that tree, whose index is stored in
					// RootGateIndex; other events leave the diagram's root as it was.
					model.RootGateIndex = StartupManager.FindEventTreeIndex(model, slot.Index);
				}
				else if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODEL)
				{
					// The Markov model's index is written to BlockCount, which is where this model
					// keeps the model the diagram shows.
					model.BlockCount = slot.Index;
				}
				DiagramRenderer.ResetSelection();
				DiagramRenderer.RefreshDiagram();
				ChangeNotifier.RefreshGrids();
				ChartPlotter.UpdateChart2();
			}
			this.RefreshMenus();
		}

		private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// A right click selects the node first, so its context menu acts on it.
			if (e.Button == MouseButtons.Right)
			{
				((TreeView)sender).SelectedNode = e.Node;
			}
			// Clicking any node, right or left button, makes its tree the one commands act on.
			this.editTreeView = (TreeView)sender;
		}

		private void treeView_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			// Section headers (index -1) and untagged nodes have no properties, so double-clicking
			// them does nothing.
			ObjectSlot slot = e.Node.Tag as ObjectSlot;
			if (slot != null && slot.Index >= 0)
			{
				ObjectSlot copy = new ObjectSlot();
				copy.CopyFrom(slot);
				this.EditObject(copy);
			}
		}

		private void treeView_KeyDown(object sender, KeyEventArgs e)
		{
			// Delete and Return act only when the matching menu item is enabled in its last
			// refreshed state; Handled then keeps the tree from using the key as well.
			this.editTreeView = (TreeView)sender;
			if (e.KeyCode == Keys.Delete && this.deleteMenuItem.Enabled)
			{
				this.deleteMenuItem_Click(sender, e);
				e.Handled = true;
			}
			else if (e.KeyCode == Keys.Return && this.propertiesMenuItem.Enabled)
			{
				this.propertiesMenuItem_Click(sender, e);
				e.Handled = true;
			}
		}

		/// <summary>The expanded state is kept with the model's objects (and saved with them).</summary>
		private void treeView_AfterExpandOrCollapse(object sender, TreeViewEventArgs e)
		{
			// A rebuild (TreeViewBuilder.IsEnabled) expands its nodes from the states it captured; only
			// the user's expanding is captured here, so the captured selection is not lost.
			ObjectSlot slot = e.Node.Tag as ObjectSlot;
			// Nodes without a model and expansions done during a rebuild are skipped, so only the
			// user's expand and collapse are stored.
			if (slot == null || slot.Target == null || TreeViewBuilder.IsEnabled)
			{
				return;
			}
			// The primary and secondary trees store their node states through CaptureNodeStates,
			// the net tree through SaveExpansionState; the library tree's state is not stored.
			if (sender == this.primaryTreeView || sender == this.secondaryTreeView)
			{
				TreeViewBuilder.CaptureNodeStates(slot.Target, (TreeView)sender);
			}
			else if (sender == this.netTreeView)
			{
				TreeViewBuilder.SaveExpansionState(slot.Target, this.netTreeView);
			}
		}

		/// <summary>
		/// Dragging an object from a tree hands it to the diagram as the drop's current target.
		/// </summary>
		private void treeView_ItemDrag(object sender, ItemDragEventArgs e)
		{
			// Only model objects can be dragged; headers and untagged nodes start no drag.
			TreeNode node = e.Item as TreeNode;
			ObjectSlot slot = node != null ? node.Tag as ObjectSlot : null;
			if (slot == null || !mainForm.IsEditableObject(slot))
			{
				return;
			}
			((TreeView)sender).SelectedNode = node;
			TreeViewBuilder.CurrentTarget = new ObjectSlot();
			TreeViewBuilder.CurrentTarget.CopyFrom(slot);
			// The copy in CurrentTarget is what the diagram receives on drop; DoDragDrop returns
			// only after the drag ends.
			this.DoDragDrop(TreeViewBuilder.CurrentTarget, DragDropEffects.Move | DragDropEffects.Copy);
		}

		/// <summary>The trees' context menus hold the same commands as the Edit menu.</summary>
		private void treeContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// SourceControl is the control the menu opened on; if that is not a tree, only the
			// commands common to all trees are added.
			ContextMenuStrip menu = (ContextMenuStrip)sender;
			TreeView treeView = menu.SourceControl as TreeView;
			if (treeView != null)
			{
				// The node under the mouse is selected first, so the menu acts on it.
				TreeNode node = treeView.GetNodeAt(treeView.PointToClient(Control.MousePosition));
				if (node != null)
				{
					treeView.SelectedNode = node;
				}
				this.editTreeView = treeView;
			}
			// The Edit items are refreshed before they are copied, so the copies show the state
			// for the node just selected.
			this.RefreshEditCommands();
			menu.Items.Clear();
			// The library tree's menu gets only Expand and Collapse; the other trees get the
			// object commands too.
			if (treeView != this.libraryTreeView)
			{
				ToolStripMenuItem newItem = new ToolStripMenuItem(this.newObjectMenuItem.Text);
				this.FillNewItems(newItem.DropDownItems, this.GetEditTree());
				newItem.Enabled = this.newObjectMenuItem.Enabled;
				menu.Items.Add(newItem);
				menu.Items.Add(this.CopyEditItem(this.propertiesMenuItem));
				menu.Items.Add(this.CopyEditItem(this.deleteMenuItem));
				menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add(this.CopyEditItem(this.cutMenuItem));
				menu.Items.Add(this.CopyEditItem(this.copyMenuItem));
				menu.Items.Add(this.CopyEditItem(this.pasteMenuItem));
				menu.Items.Add(this.CopyEditItem(this.pasteSpecialMenuItem));
				menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add(this.CopyEditItem(this.objectTableMenuItem));
			}
			menu.Items.Add(this.CopyEditItem(this.expandMenuItem));
			menu.Items.Add(this.CopyEditItem(this.collapseMenuItem));
			// The library file commands are added only for the secondary tree, which is where
			// GetSelectedLibraryIndex finds libraries.
			if (treeView == this.secondaryTreeView)
			{
				menu.Items.Add(new ToolStripSeparator());
				menu.Items.Add(this.CopyEditItem(this.newLibraryMenuItem));
				menu.Items.Add(this.CopyEditItem(this.openLibraryMenuItem));
				menu.Items.Add(this.CopyEditItem(this.saveLibraryMenuItem));
				menu.Items.Add(this.CopyEditItem(this.closeLibraryMenuItem));
			}
			// A context menu strip can be cancelled when it opens with no items, so the cancel
			// flag is cleared after the items have been rebuilt.
			e.Cancel = false;
		}

		private ToolStripMenuItem CopyEditItem(ToolStripMenuItem source)
		{
			// The copy takes the text and enabled state at opening time and forwards its click to
			// the Edit item, so both run the same handler.
			ToolStripMenuItem item = new ToolStripMenuItem(source.Text);
			item.Enabled = source.Enabled;
			item.Click += delegate { source.PerformClick(); };
			return item;
		}
	}
}
