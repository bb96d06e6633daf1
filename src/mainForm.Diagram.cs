/*
 * Builds the diagram tool strip and a Diagram menu, and wires the canvas picture box, sending each
 * command to the DiagramRenderer method of the active module. diagramModeModules maps an item to
 * the module it belongs to, with null meaning every module, and diagramZoomItems lists the items
 * hidden for event trees. RefreshDiagramCommands reads both and turns every item off while a
 * cut-set analysis or a Markov calculation runs. Edits end the same way: FlagOne is set, trees or
 * changed tables are refreshed, the diagram is redrawn and the title is updated. Printing draws
 * the current page through ReportDatabaseBuilder from a PrintDocument handler.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// The diagram commands of the main window: the diagram tool strip (pointer and the add modes
	/// of DiagramRenderer for RBD, fault tree, event tree and Markov diagrams), zoom, nudging with
	/// the arrow keys, the fault tree layout and gate input commands, event tree columns, and
	/// copy/export/print of the diagram. The canvas mouse, drag and scroll events go to the
	/// DiagramRenderer methods of the active module.
	/// </summary>
	public partial class mainForm
	{
		private ToolStrip diagramToolStrip;
		private ToolStripMenuItem diagramMenu;
		private PrintDocument diagramPrintDocument;
		/// <summary>
		/// These Markov-only items are held in fields because RefreshDiagramCommands sets their
		/// enabled and checked state and refills the phase submenu each time.
		/// </summary>
		private ToolStripMenuItem initialProbabilityMenuItem;
		private ToolStripMenuItem unavailableStateMenuItem;
		private ToolStripMenuItem phaseMenuItem;

		private void InitializeDiagramCommands()
		{
			this.diagramToolStrip = new ToolStrip();
			this.diagramToolStrip.Name = "diagramToolStrip";
			this.diagramToolStrip.Dock = DockStyle.Top;
			this.diagramToolStrip.GripStyle = ToolStripGripStyle.Hidden;
			// A null module shows the button in every module, and an empty status clears the
			// status bar when the mode is picked.
			this.AddDiagramModeButton("Select", DiagramRenderer.CursorMode.Select, "", null);
			this.AddDiagramModeButton("Block", DiagramRenderer.CursorMode.Block, "", ModuleLicense.ModuleKind.RBD);
			this.AddDiagramModeButton("Node", DiagramRenderer.CursorMode.Node, "", ModuleLicense.ModuleKind.RBD);
			// The connection and transition modes show a prompt in the status bar for choosing the
			// input or origin.
			this.AddDiagramModeButton("Connection", DiagramRenderer.CursorMode.Connection, "Select input block or node", ModuleLicense.ModuleKind.RBD);
			this.AddDiagramModeButton("Diagonal Connection", DiagramRenderer.CursorMode.DiagonalConnection, "Select input block or node", ModuleLicense.ModuleKind.RBD);
			this.AddDiagramModeButton("Gate", DiagramRenderer.CursorMode.Gate, "", ModuleLicense.ModuleKind.Fault_Tree);
			this.AddDiagramModeButton("Event", DiagramRenderer.CursorMode.Event, "", ModuleLicense.ModuleKind.Fault_Tree);
			this.AddDiagramModeButton("State", DiagramRenderer.CursorMode.State, "", ModuleLicense.ModuleKind.Markov);
			this.AddDiagramModeButton("Transition", DiagramRenderer.CursorMode.Transition, "Select origin state", ModuleLicense.ModuleKind.Markov);
			this.AddDiagramModeButton("Transition B-C", DiagramRenderer.CursorMode.TransitionBC, "Select origin state", ModuleLicense.ModuleKind.Markov);
			this.AddDiagramModeButton("Transition B-A", DiagramRenderer.CursorMode.TransitionBA, "Select origin state", ModuleLicense.ModuleKind.Markov);
			this.AddDiagramModeButton("Label", DiagramRenderer.CursorMode.Label, "", null);
			this.AddDiagramModeButton("Note", DiagramRenderer.CursorMode.Note, "", null);
			this.AddDiagramModeButton("Hyperlink", DiagramRenderer.CursorMode.Hyperlink, "", null);
			this.diagramToolStrip.Items.Add(new ToolStripSeparator());
			// The zoom buttons are also registered as zoom items, so they hide in the event tree
			// module.
			this.diagramToolStrip.Items.Add(this.AddZoomItem(this.CreateDiagramCommand("Zoom In", (sender, e) => this.ZoomDiagram(1))));
			this.diagramToolStrip.Items.Add(this.AddZoomItem(this.CreateDiagramCommand("Zoom Out", (sender, e) => this.ZoomDiagram(-1))));
			this.diagramToolStrip.Items.Add(this.AddZoomItem(this.CreateDiagramCommand("Zoom to Fit", (sender, e) => this.ZoomDiagram(0))));
			// The diagram commands also stand in a Diagram menu, with the fault tree layout, gate
			// input and event tree column commands.
			this.diagramMenu = new ToolStripMenuItem(Translator.Translate("Diagram"));
			// Keys.Add and Keys.Subtract are the numeric keypad plus and minus, so the shortcuts
			// are Ctrl with those keys.
			this.diagramMenu.DropDownItems.Add(this.AddZoomItem(this.CreateDiagramMenuItem("Zoom In", Keys.Control | Keys.Add, (sender, e) => this.ZoomDiagram(1))));
			this.diagramMenu.DropDownItems.Add(this.AddZoomItem(this.CreateDiagramMenuItem("Zoom Out", Keys.Control | Keys.Subtract, (sender, e) => this.ZoomDiagram(-1))));
			this.diagramMenu.DropDownItems.Add(this.AddZoomItem(this.CreateDiagramMenuItem("Zoom to Fit", Keys.None, (sender, e) => this.ZoomDiagram(0))));
			this.diagramMenu.DropDownItems.Add(this.AddZoomItem(this.CreateDiagramMenuItem("Centre on Selection", Keys.None, (sender, e) => this.CenterDiagram())));
			this.diagramMenu.DropDownItems.Add(this.AddZoomItem(this.CreateDiagramMenuItem("Select All", Keys.None, (sender, e) => this.SelectAllInDiagram())));
			// The separator is a zoom item too, so no stray separator shows when the zoom group
			// hides.
			this.diagramMenu.DropDownItems.Add(this.AddZoomItem(new ToolStripSeparator()));
			// Module-tagged items show only in that module, and RunFaultTreeLayout skips them when
			// there is no root gate or an analysis is running.
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Align Level", Keys.None, ModuleLicense.ModuleKind.Fault_Tree, (sender, e) => this.RunFaultTreeLayout(DiagramRenderer.AlignSelectionLevel)));
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Spread Nodes", Keys.None, ModuleLicense.ModuleKind.Fault_Tree, (sender, e) => this.RunFaultTreeLayout(DiagramRenderer.SpreadOverlappingNodes)));
			// Anonymous delegates adapt renderer methods that take an argument to MethodInvoker.
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Reset Layout", Keys.None, ModuleLicense.ModuleKind.Fault_Tree, (sender, e) => this.RunFaultTreeLayout(delegate { DiagramRenderer.ResetNodeOffsets(false); })));
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Move Input Up", Keys.None, ModuleLicense.ModuleKind.Fault_Tree, (sender, e) => this.RunFaultTreeLayout(delegate { DiagramRenderer.MoveInput(false); })));
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Move Input Down", Keys.None, ModuleLicense.ModuleKind.Fault_Tree, (sender, e) => this.RunFaultTreeLayout(delegate { DiagramRenderer.MoveInput(true); })));
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Remove Input", Keys.None, ModuleLicense.ModuleKind.Fault_Tree, (sender, e) => this.RunFaultTreeLayout(DiagramRenderer.RemoveInput)));
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("New Event Tree...", Keys.None, ModuleLicense.ModuleKind.Event_Tree, (sender, e) => this.NewEventTree()));
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Add Column", Keys.None, ModuleLicense.ModuleKind.Event_Tree, (sender, e) => this.AddEventTreeColumn()));
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Remove Column", Keys.None, ModuleLicense.ModuleKind.Event_Tree, (sender, e) => this.RemoveEventTreeColumn()));
			this.initialProbabilityMenuItem = this.CreateDiagramMenuItem("Initial Probability...", Keys.None, ModuleLicense.ModuleKind.Markov, (sender, e) => this.EditSelectedState(false));
			this.unavailableStateMenuItem = this.CreateDiagramMenuItem("Unavailable State", Keys.None, ModuleLicense.ModuleKind.Markov, (sender, e) => this.EditSelectedState(true));
			// Phase has no click handler of its own; FillPhases fills its submenu with one item
			// per phase.
			this.phaseMenuItem = this.CreateDiagramMenuItem("Phase", Keys.None, ModuleLicense.ModuleKind.Markov, null);
			this.diagramMenu.DropDownItems.AddRange(new ToolStripItem[] { this.initialProbabilityMenuItem, this.unavailableStateMenuItem, this.phaseMenuItem });
			this.diagramMenu.DropDownItems.Add(new ToolStripSeparator());
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Copy Diagram", Keys.None, (sender, e) => this.CopyDiagram()));
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Save Diagram as Metafile...", Keys.None, (sender, e) => this.SaveDiagramMetafile(false)));
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Save Diagram Pages as Metafiles...", Keys.None, (sender, e) => this.SaveDiagramMetafile(true)));
			this.diagramMenu.DropDownItems.Add(this.CreateDiagramMenuItem("Print Diagram...", Keys.None, (sender, e) => this.PrintDiagram()));
			this.diagramMenu.DropDownOpening += (sender, e) => this.RefreshDiagramCommands();
			// The menu is inserted before the Tools menu, so toolsMenu must already be in
			// menuStrip: IndexOf returns -1 otherwise, and Insert then throws.
			this.menuStrip.Items.Insert(this.menuStrip.Items.IndexOf(this.toolsMenu), this.diagramMenu);
			this.diagramToolStrip.Items.Add(this.AddZoomItem(new ToolStripSeparator()));
			this.diagramToolStrip.Items.Add(this.CreateDiagramCommand("Copy", (sender, e) => this.CopyDiagram()));
			this.diagramToolStrip.Items.Add(this.CreateDiagramCommand("Print", (sender, e) => this.PrintDiagram()));
			// The tool strip stands above the canvas, so it shows with the diagram view only.
			this.diagramPanel.Controls.Add(this.diagramToolStrip);
			this.diagramPrintDocument = new PrintDocument();
			this.diagramPrintDocument.PrintPage += new PrintPageEventHandler(this.diagramPrintDocument_PrintPage);
			// The canvas events go to the DiagramRenderer dispatchers, the mouse enter (cursor)
			// one UpdateCursor; scrolling and resizing go to the view
			// origin of the active module's diagram (ApplyScrollPosition is the RBD's only).
			this.diagramPictureBox.MouseDown += (sender, e) => this.diagramPictureBox.Focus();
			this.diagramPictureBox.MouseMove += (sender, e) => DiagramRenderer.HandleCanvasMouseMove(e);
			this.diagramPictureBox.MouseLeave += (sender, e) => DiagramRenderer.HandleCanvasMouseLeave(e);
			this.diagramPictureBox.MouseEnter += (sender, e) => DiagramRenderer.UpdateCursor(e);
			this.diagramPictureBox.MouseDoubleClick += new MouseEventHandler(this.diagramCanvas_MouseDoubleClick);
			this.diagramPictureBox.DragOver += new DragEventHandler(this.diagramCanvas_DragOver);
			this.diagramPictureBox.DragDrop += new DragEventHandler(this.diagramCanvas_DragDrop);
			// Arrow keys are marked as input keys so they reach KeyDown instead of moving focus to
			// another control.
			this.diagramPictureBox.PreviewKeyDown += (sender, e) => e.IsInputKey = e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down;
			this.diagramPictureBox.KeyDown += new KeyEventHandler(this.diagramCanvas_KeyDown);
			this.diagramHScrollBar.Scroll += new ScrollEventHandler(this.diagramCanvas_Scroll);
			this.diagramVScrollBar.Scroll += new ScrollEventHandler(this.diagramCanvas_Scroll);
			// Resize reuses the scroll handler with null event args, which it never reads, so the
			// view origin follows the new size.
			this.diagramPictureBox.Resize += (sender, e) => this.diagramCanvas_Scroll(sender, null);
			// After each click, the checked mode button and the Markov state items are brought in
			// line with the renderer's mode and selection.
			this.diagramPictureBox.MouseUp += (sender, e) => this.RefreshDiagramCommands();
			this.moduleComboBox.SelectedIndexChanged += (sender, e) => this.RefreshDiagramCommands();
			// Sets the initial visibility for the module active at start-up.
			this.RefreshDiagramCommands();
		}

		private void AddDiagramModeButton(string text, DiagramRenderer.CursorMode mode, string status, ModuleLicense.ModuleKind? module)
		{
			ToolStripButton button = new ToolStripButton(Translator.Translate(text));
			// The mode in Tag is read back with a cast in RefreshDiagramCommands to set Checked.
			button.Tag = mode;
			button.Click += delegate
			{
				// Clears any pending drag item before the mode changes, as Escape does in
				// diagramCanvas_KeyDown.
				DiagramRenderer.DragItem.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
				DiagramRenderer.SetCursorMode(mode);
				StatusDisplay.SetStatus(status.Length > 0 ? Translator.Translate(status) : "");
				this.RefreshDiagramCommands();
			};
			// Every mode button gets an entry, even with a null module; that entry is what marks a
			// tool strip item as a mode button.
			this.diagramModeModules[button] = module;
			this.diagramToolStrip.Items.Add(button);
		}

		/// <summary>
		/// Items tied to a module. In the tool strip, a key means a mode button whose Tag is a
		/// CursorMode; Diagram menu items enter only through the module overload of
		/// CreateDiagramMenuItem, so their value is never null.
		/// </summary>
		private System.Collections.Generic.Dictionary<ToolStripItem, ModuleLicense.ModuleKind?> diagramModeModules = new System.Collections.Generic.Dictionary<ToolStripItem, ModuleLicense.ModuleKind?>();

		// The zoom, centre and select-all commands: the event tree diagram has no zoom of its own.
		private System.Collections.Generic.List<ToolStripItem> diagramZoomItems = new System.Collections.Generic.List<ToolStripItem>();

		/// <summary>
		/// Registers the item for hiding in the event tree module and returns it, so calls can be
		/// nested inside Add.
		/// </summary>
		private ToolStripItem AddZoomItem(ToolStripItem item)
		{
			this.diagramZoomItems.Add(item);
			return item;
		}

		private ToolStripButton CreateDiagramCommand(string text, EventHandler click)
		{
			ToolStripButton button = new ToolStripButton(Translator.Translate(text));
			button.Click += click;
			return button;
		}

		private ToolStripMenuItem CreateDiagramMenuItem(string text, Keys keys, EventHandler click)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(Translator.Translate(text));
			item.ShortcutKeys = keys;
			item.Click += click;
			return item;
		}

		/// <summary>
		/// Works like the other overload but records the module, so RefreshDiagramCommands shows
		/// the item only in that module.
		/// </summary>
		private ToolStripMenuItem CreateDiagramMenuItem(string text, Keys keys, ModuleLicense.ModuleKind module, EventHandler click)
		{
			ToolStripMenuItem item = this.CreateDiagramMenuItem(text, keys, click);
			this.diagramModeModules[item] = module;
			return item;
		}

		/// <summary>Shows the tools of the active module's diagram and checks the current mode.</summary>
		private void RefreshDiagramCommands()
		{
			// Skips calls made before InitializeDiagramCommands has built the tool strip.
			if (this.diagramToolStrip == null)
			{
				return;
			}
			ModuleLicense.ModuleKind active = ModuleLicense.GetActiveModule();
			bool diagram = this.IsDiagramModule(active);
			bool running = AnalysisState.IsAnalysisRunning() || MarkovCalculator.IsRunning();
			foreach (ToolStripItem item in this.diagramToolStrip.Items)
			{
				ModuleLicense.ModuleKind? module;
				if (this.diagramModeModules.TryGetValue(item, out module))
				{
					DiagramRenderer.CursorMode mode = (DiagramRenderer.CursorMode)item.Tag;
					bool labels = mode == DiagramRenderer.CursorMode.Label || mode == DiagramRenderer.CursorMode.Note || mode == DiagramRenderer.CursorMode.Hyperlink;
					// Module buttons show only in their module, and module-less ones show
					// everywhere except that Label, Note and Hyperlink hide in Markov. For
					// example, Select always shows, Block shows only in RBD, and Note shows in
					// every module but Markov.
					item.Visible = module.HasValue ? module.Value == active : !labels || active != ModuleLicense.ModuleKind.Markov;
					((ToolStripButton)item).Checked = DiagramRenderer.GetCursorMode() == mode;
				}
				// Every tool strip item, zoom, copy and print included, is disabled while either
				// engine runs.
				item.Enabled = !running;
			}
			foreach (ToolStripItem item in this.diagramZoomItems)
			{
				// Event trees hide zoom, centre and select all, in the tool strip and the menu
				// alike.
				item.Visible = active != ModuleLicense.ModuleKind.Event_Tree;
			}
			// Outside the RBD, fault tree, event tree and Markov modules, the whole menu hides.
			this.diagramMenu.Visible = diagram;
			foreach (ToolStripItem item in this.diagramMenu.DropDownItems)
			{
				ModuleLicense.ModuleKind? module;
				if (this.diagramModeModules.TryGetValue(item, out module))
				{
					// Items without a module entry, such as zoom, copy and print, keep the
					// visibility set elsewhere.
					item.Visible = module.Value == active;
				}
				item.Enabled = !running;
			}
			ObjectSlot state = this.GetSelectedState();
			// The state items need a single selected Markov state and no run; their Enabled is set
			// after the loop, which would otherwise leave them enabled whenever nothing runs.
			this.initialProbabilityMenuItem.Enabled = !running && state != null;
			this.unavailableStateMenuItem.Enabled = this.initialProbabilityMenuItem.Enabled;
			// Checked reads the flag from the model at the slot's Index and the state at its Row.
			this.unavailableStateMenuItem.Checked = state != null && StartupManager.GetCurrentProject().GetMarkovModel(state.Index).GetState(state.Row).IsUnavailable;
			this.FillPhases(running);
		}

		/// <summary>Lists the phases of the Markov model in the diagram, the one shown and edited checked.</summary>
		private void FillPhases(bool running)
		{
			// The submenu is rebuilt on every refresh, so it follows phase edits and model
			// changes.
			this.phaseMenuItem.DropDownItems.Clear();
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// BlockCount serves as the index of the Markov model shown, -1 for none, as in
			// GetCurrentDiagramPage; with no model the loop adds nothing.
			MarkovModel model = ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov && project.BlockCount != -1 ? project.GetMarkovModel(project.BlockCount) : null;
			for (int i = 0; model != null && i < model.PhaseCount(); i++)
			{
				string title = model.GetPhase(i).Title;
				// An untitled phase is named by its 1-based position: the phase at index 2 with an
				// empty title reads 3.
				ToolStripMenuItem item = new ToolStripMenuItem(title.Length > 0 ? title : ValueConverter.FormatInteger(i + 1), null, new EventHandler(this.phaseMenuItem_Click));
				// Tag holds the phase index that phaseMenuItem_Click writes into CurrentViewIndex.
				item.Tag = i;
				item.Checked = i == model.CurrentViewIndex;
				this.phaseMenuItem.DropDownItems.Add(item);
			}
			// With no phases listed, the submenu stays disabled.
			this.phaseMenuItem.Enabled = !running && this.phaseMenuItem.DropDownItems.Count > 0;
		}

		/// <summary>The diagram (and a transitions grid shown) lists the chosen phase's transitions; transitions drawn now belong to it.</summary>
		private void phaseMenuItem_Click(object sender, EventArgs e)
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			DiagramRenderer.ClearSelection();
			project.GetMarkovModel(project.BlockCount).CurrentViewIndex = (int)((ToolStripItem)sender).Tag;
			// LinkHit is the table kind of transition slots, as in the double-click handler, so
			// transition lists reload for the new phase.
			ChangeNotifier.NotifyTableChanged(TableDefinition.TableKind.LinkHit);
			DiagramRenderer.RefreshDiagram();
			this.RefreshDiagramCommands();
		}

		/// <summary>The one Markov state selected in the diagram, or null.</summary>
		private ObjectSlot GetSelectedState()
		{
			SlotList selection = DiagramRenderer.GetSelectionList();
			// Returns null outside the Markov module or unless exactly one object is selected.
			if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Markov || selection.GetCount() != 1)
			{
				return null;
			}
			ObjectSlot slot = selection.GetAt(0);
			// A state is a MARKOVMODEL slot of the NodeHit table: Index gives the model and Row
			// the state within it.
			return slot.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && slot.TableKind == TableDefinition.TableKind.NodeHit ? slot : null;
		}

		/// <summary>Sets the selected state's initial probability (prompted) or turns its unavailable flag over.</summary>
		private void EditSelectedState(bool unavailable)
		{
			ObjectSlot slot = this.GetSelectedState();
			if (slot == null)
			{
				return;
			}
			FaultTreeModel project = StartupManager.GetCurrentProject();
			MarkovModel model = project.GetMarkovModel(slot.Index);
			Box state = model.GetState(slot.Row);
			double probability = state.InitialProbability;
			// Toggling the unavailable flag skips the prompt and keeps the current probability, so
			// the assignment below leaves it as it was.
			if (!unavailable)
			{
				// The prompt is prefilled with the current value and bounded to 0 to 1; cancelling
				// returns before any undo step or change.
				PromptForm prompt = new PromptForm(Translator.Translate("Enter initial probability:"), probability, 0.0, 1.0);
				if (prompt.ShowDialog(this) != DialogResult.OK)
				{
					return;
				}
				probability = prompt.ResultDouble;
			}
			// The undo step is recorded before the model is touched.
			project.RecordUndoStep(UndoAction.UndoKind.Edit, Translator.Translate("State"));
			model.MarkModified();
			state.InitialProbability = probability;
			// XOR turns the flag over only for the unavailable command: false becomes true on a
			// first call and goes back to false on a second, while the probability command leaves
			// it unchanged.
			state.IsUnavailable ^= unavailable;
			project.FlagOne = true;
			ChangeNotifier.NotifyTableChanged(TableDefinition.TableKind.NodeHit);
			DiagramRenderer.RefreshDiagram();
			this.RefreshDiagramCommands();
			this.UpdateTitle();
		}

		private bool IsDiagramModule(ModuleLicense.ModuleKind module)
		{
			return module == ModuleLicense.ModuleKind.RBD || module == ModuleLicense.ModuleKind.Fault_Tree || module == ModuleLicense.ModuleKind.Event_Tree || module == ModuleLicense.ModuleKind.Markov;
		}

		// ---- canvas events ----

		private void diagramCanvas_MouseDoubleClick(object sender, MouseEventArgs e)
		{
			// Double-click edits only in Select mode and while no cut-set analysis runs.
			if (DiagramRenderer.GetCursorMode() != DiagramRenderer.CursorMode.Select || AnalysisState.IsAnalysisRunning())
			{
				return;
			}
			SlotList selection = DiagramRenderer.GetSelectionList();
			// Nothing opens unless exactly one object is selected.
			if (selection.GetCount() != 1)
			{
				return;
			}
			ObjectSlot slot = selection.GetAt(0);
			// A transition of the Markov diagram opens its own form; a state, its model's form.
			if (slot.Kind == FaultTreeModel.ObjectType.MARKOVMODEL && slot.TableKind == TableDefinition.TableKind.LinkHit)
			{
				FaultTreeModel model = StartupManager.GetCurrentProject();
				SimulationSettings original = model.GetMarkovModel(slot.Index).GetTransition(slot.Row);
				// The form edits a copy; the callback given to ShowObjectForm reports changes with
				// NotifyIfChanged and then copies the edited values back into the stored
				// transition.
				SimulationSettings edited = new SimulationSettings();
				edited.CopyFrom(original);
				if (this.ShowObjectForm(model, new MarkovTransitionForm(model, slot.Index, edited), delegate { SimulationSettings.NotifyIfChanged(model.GetMarkovModel(slot.Index), original, edited); original.CopyFrom(edited); }))
				{
					// When ShowObjectForm returns true, the project is flagged, the transition
					// tables are notified and the diagram is redrawn.
					model.FlagOne = true;
					ChangeNotifier.NotifyTableChanged(TableDefinition.TableKind.LinkHit);
					DiagramRenderer.RefreshDiagram();
					this.UpdateTitle();
				}
				return;
			}
			// Every other slot goes to EditObject.
			this.EditObject(slot);
		}

		private void diagramCanvas_DragOver(object sender, DragEventArgs e)
		{
			// Each module has its own drag-effect method; other modules leave the effect as it
			// arrives.
			switch (ModuleLicense.GetActiveModule())
			{
				case ModuleLicense.ModuleKind.RBD:
					DiagramRenderer.UpdateDragEffectRbd(e);
					break;
				case ModuleLicense.ModuleKind.Fault_Tree:
					DiagramRenderer.UpdateDragEffect(e);
					break;
				case ModuleLicense.ModuleKind.Event_Tree:
					DiagramRenderer.UpdateDragEffectEventTree(e);
					break;
				case ModuleLicense.ModuleKind.Markov:
					DiagramRenderer.UpdateDragEffectMarkov(e);
					break;
			}
		}

		private void diagramCanvas_DragDrop(object sender, DragEventArgs e)
		{
			switch (ModuleLicense.GetActiveModule())
			{
				case ModuleLicense.ModuleKind.RBD:
					DiagramRenderer.DropOntoObject(e);
					break;
				case ModuleLicense.ModuleKind.Fault_Tree:
					DiagramRenderer.HandleDrop(e);
					break;
				case ModuleLicense.ModuleKind.Event_Tree:
					DiagramRenderer.DropItem(e);
					break;
				case ModuleLicense.ModuleKind.Markov:
					DiagramRenderer.DropAt(e);
					break;
			}
			// Refreshes the view after a drop in any module.
			this.RefreshView();
		}

		private void diagramCanvas_Scroll(object sender, ScrollEventArgs e)
		{
			// The argument e may be null when this is called from Resize, and it is not read; the
			// event tree has no case, but the canvas is still invalidated below.
			switch (ModuleLicense.GetActiveModule())
			{
				case ModuleLicense.ModuleKind.RBD:
					DiagramRenderer.ApplyScrollPosition();
					break;
				case ModuleLicense.ModuleKind.Fault_Tree:
					DiagramRenderer.ApplyScrollPositionFaultTree();
					break;
				case ModuleLicense.ModuleKind.Markov:
					DiagramRenderer.ApplyScrollBarsToView();
					break;
			}
			this.diagramPictureBox.Invalidate();
		}

		private void diagramCanvas_KeyDown(object sender, KeyEventArgs e)
		{
			DiagramRenderer.NudgeDirection direction;
			switch (e.KeyCode)
			{
				case Keys.Left:
					direction = DiagramRenderer.NudgeDirection.Left;
					break;
				case Keys.Right:
					direction = DiagramRenderer.NudgeDirection.Right;
					break;
				case Keys.Up:
					direction = DiagramRenderer.NudgeDirection.Up;
					break;
				case Keys.Down:
					direction = DiagramRenderer.NudgeDirection.Down;
					break;
				// Escape leaves any add mode: it drops the drag item, returns to Select, clears
				// the status and refreshes the checked button.
				case Keys.Escape:
					DiagramRenderer.DragItem.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
					DiagramRenderer.SetCursorMode(DiagramRenderer.CursorMode.Select);
					StatusDisplay.SetStatus("");
					this.RefreshDiagramCommands();
					return;
				default:
					return;
			}
			// Arrow keys are marked handled even when a run blocks the nudge.
			e.Handled = true;
			if (AnalysisState.IsAnalysisRunning())
			{
				return;
			}
			// NudgeSelection moves RBD and fault tree items, NudgeSelectionMarkov Markov states.
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
			{
				DiagramRenderer.NudgeSelectionMarkov(direction);
			}
			else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD || ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
			{
				DiagramRenderer.NudgeSelection(direction);
			}
			StartupManager.GetCurrentProject().FlagOne = true;
			this.UpdateTitle();
		}

		// ---- zoom ----

		/// <summary>
		/// Zooms in (step 1), out (-1) or to fit (0) in the active module's diagram. The zoom
		/// factors are model units per pixel: ZoomOut/2/3 halve them (the drawing grows), ZoomIn/2/3
		/// double them.
		/// </summary>
		private void ZoomDiagram(int step)
		{
			// Event trees fall through with no effect; their zoom commands are hidden by
			// RefreshDiagramCommands.
			switch (ModuleLicense.GetActiveModule())
			{
				case ModuleLicense.ModuleKind.RBD:
					if (step > 0)
					{
						DiagramRenderer.ZoomOut();
					}
					else if (step < 0)
					{
						DiagramRenderer.ZoomIn();
					}
					else
					{
						DiagramRenderer.ZoomToFit();
					}
					break;
				case ModuleLicense.ModuleKind.Fault_Tree:
					if (step > 0)
					{
						DiagramRenderer.ZoomOutFaultTree();
					}
					else if (step < 0)
					{
						DiagramRenderer.ZoomInFaultTree();
					}
					else
					{
						DiagramRenderer.ZoomToFitFaultTree();
					}
					break;
				case ModuleLicense.ModuleKind.Markov:
					if (step > 0)
					{
						DiagramRenderer.ZoomOutMarkov();
					}
					else if (step < 0)
					{
						DiagramRenderer.ZoomInMarkov();
					}
					else
					{
						DiagramRenderer.ZoomToFitMarkov();
					}
					break;
			}
		}

		private void CenterDiagram()
		{
			switch (ModuleLicense.GetActiveModule())
			{
				case ModuleLicense.ModuleKind.RBD:
					DiagramRenderer.CenterSelection(true);
					break;
				case ModuleLicense.ModuleKind.Fault_Tree:
					DiagramRenderer.CenterOnObject(true);
					break;
				case ModuleLicense.ModuleKind.Markov:
					DiagramRenderer.CenterView(true);
					break;
			}
		}

		private void SelectAllInDiagram()
		{
			// Markov selects everything in the model and RBD marks the items of the current page;
			// other modules only redraw and refresh the menus.
			if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
			{
				DiagramRenderer.SelectAllInModel();
			}
			else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
			{
				DiagramRenderer.MarkItemsOfCurrentPage();
			}
			DiagramRenderer.RefreshDiagram();
			this.RefreshMenus();
		}

		// ---- fault tree and event tree edits ----

		private void RunFaultTreeLayout(MethodInvoker command)
		{
			FaultTreeModel model = StartupManager.GetCurrentProject();
			// A fault tree must be shown (RootGateIndex not -1) and no analysis running; otherwise
			// the command does not run at all.
			if (model.RootGateIndex == -1 || AnalysisState.IsAnalysisRunning())
			{
				return;
			}
			// The command runs first, then the project is flagged, the trees and gate tables are
			// refreshed and the diagram is redrawn.
			command();
			model.FlagOne = true;
			TreeViewBuilder.RefreshTrees();
			ChangeNotifier.NotifyChanged(FaultTreeModel.ObjectType.GATE);
			DiagramRenderer.RefreshDiagram();
			this.UpdateTitle();
		}

		/// <summary>
		/// Starts an event tree from NewEventTreeForm: its initiating event is the root branch of
		/// column 0, and a column header belongs to it; columns are then added with Add Column.
		/// </summary>
		private void NewEventTree()
		{
			FaultTreeModel model = StartupManager.GetCurrentProject();
			if (AnalysisState.IsAnalysisRunning())
			{
				return;
			}
			// The new branch is built first as a detached node that NewEventTreeForm fills;
			// nothing enters the model unless the form returns OK.
			EventNode eventTree = new EventNode(model.GetObjectCode(FaultTreeModel.ObjectType.ETBRANCH));
			if (new NewEventTreeForm(model, eventTree, null).ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Event Tree"));
			// AddEtBranch returns -1 when no branch is added, which ends the command.
			int rootIndex = model.AddEtBranch(eventTree.Name);
			if (rootIndex == -1)
			{
				return;
			}
			EventNode root = model.GetEtBranch(rootIndex);
			// The stored root gets the form's values, then becomes its own group with no parent
			// and primary index 0.
			root.CopyFrom(eventTree);
			root.GroupIndex = rootIndex;
			root.ParentIndex = -1;
			root.PrimaryIndex = 0;
			int headerIndex = model.AddEtColumnHeader(model.GetObjectCode(FaultTreeModel.ObjectType.ETCOLUMNHEADER));
			// The new column header points at the root branch through Index.
			model.GetEtColumnHeader(headerIndex).Index = rootIndex;
			EventSequence.SyncItemCounts(model, headerIndex);
			// ScrollStep and CharSpacing both take the root index; CharSpacing is what Add Column,
			// Remove Column and GetCurrentDiagramPage test to see whether an event tree is shown.
			model.ScrollStep = rootIndex;
			model.CharSpacing = rootIndex;
			// The form keeps the initial number of columns (the initiating event's column
			// included) as RowHeight - 2, and sizes the page rows for their sequences; each column
			// after the first splits every branch of the one before into success and failure.
			int columns = root.RowHeight - 2;
			// The initiating column already exists, so columns - 1 insertions are made: RowHeight
			// 5 gives 3 columns and inserts at columns 0 and 1.
			for (int column = 0; column < columns - 1; column++)
			{
				DiagramRenderer.InsertColumnBranch(model, FaultTreeModel.FindGroupIndex(model, model.ScrollStep), column, ETAddColumnForm.ConnectionBranch.FailureSuccessBranches);
			}
			DiagramRenderer.ResetSelection();
			this.AfterEventTreeEdit(model);
		}

		/// <summary>
		/// Adds a column after the selected column header of the event tree, connected as chosen
		/// in ETAddColumnForm.
		/// </summary>
		private void AddEventTreeColumn()
		{
			FaultTreeModel model = StartupManager.GetCurrentProject();
			if (model.CharSpacing == -1 || AnalysisState.IsAnalysisRunning())
			{
				return;
			}
			// FillColorIndex goes in the column position of InsertColumnBranch and DragCount in
			// the group position, so a column header must be selected, with a column of 0 or more.
			if (DiagramRenderer.SelectedObjectType != FaultTreeModel.ObjectType.ETCOLUMNHEADER || DiagramRenderer.FillColorIndex < 0)
			{
				MessageHelper.ShowMessage(Translator.Translate("First select a column header in the diagram"));
				return;
			}
			ETAddColumnForm form = new ETAddColumnForm();
			if (form.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Column"));
			DiagramRenderer.InsertColumnBranch(model, DiagramRenderer.DragCount, DiagramRenderer.FillColorIndex, form.SelectedBranch);
			this.AfterEventTreeEdit(model);
		}

		private void RemoveEventTreeColumn()
		{
			FaultTreeModel model = StartupManager.GetCurrentProject();
			if (model.CharSpacing == -1 || AnalysisState.IsAnalysisRunning())
			{
				return;
			}
			// The column must be 1 or more, so the first column, the initiating event's, can never
			// be removed.
			if (DiagramRenderer.SelectedObjectType != FaultTreeModel.ObjectType.ETCOLUMNHEADER || DiagramRenderer.FillColorIndex < 1)
			{
				MessageHelper.ShowMessage(Translator.Translate("First select a column header in the diagram"));
				return;
			}
			model.RecordUndoStep(UndoAction.UndoKind.Remove, Translator.Translate("Column"));
			// Selection and views are reset only when RemoveColumnBranch reports a removal.
			if (DiagramRenderer.RemoveColumnBranch(DiagramRenderer.DragCount, DiagramRenderer.FillColorIndex))
			{
				DiagramRenderer.ResetSelection();
				this.AfterEventTreeEdit(model);
			}
		}

		private void AfterEventTreeEdit(FaultTreeModel model)
		{
			// Shared tail of the event tree edits: flag the project, rebuild the trees, notify
			// every table, redraw and update the title.
			model.FlagOne = true;
			TreeViewBuilder.RefreshTrees();
			ChangeNotifier.NotifyAll();
			DiagramRenderer.RefreshDiagram();
			this.UpdateTitle();
		}

		// ---- copy, export and print ----

		private void CopyDiagram()
		{
			// A false return means no diagram was copied and shows a message.
			if (!DiagramRenderer.CopyDiagramToClipboard())
			{
				MessageHelper.ShowMessage(Translator.Translate("There is no diagram to copy"));
			}
		}

		private void SaveDiagramMetafile(bool allPages)
		{
			SaveFileDialog dialog = new SaveFileDialog();
			dialog.Filter = Translator.Translate("Enhanced metafiles") + " (*.emf)|*.emf";
			dialog.DefaultExt = "emf";
			if (dialog.ShowDialog(this) != DialogResult.OK)
			{
				return;
			}
			// Wait cursors cover the save; allPages picks one metafile for the diagram or one per
			// page.
			CursorManager.SetWaitCursors();
			bool saved = allPages ? DiagramRenderer.SaveDiagramPagesAsMetafiles(dialog.FileName) : DiagramRenderer.SaveDiagramAsMetafile(dialog.FileName);
			CursorManager.ResetCursors();
			if (!saved)
			{
				MessageHelper.ShowMessage(Translator.Translate("There is no diagram to save"));
			}
		}

		/// <summary>Prints the current diagram on one page, drawn as on a report diagram page.</summary>
		private void PrintDiagram()
		{
			// The check runs before the print dialog, so no job starts without a diagram.
			if (this.GetCurrentDiagramPage() == null)
			{
				MessageHelper.ShowMessage(Translator.Translate("There is no diagram to print"));
				return;
			}
			PrintDialog dialog = new PrintDialog();
			dialog.Document = this.diagramPrintDocument;
			dialog.UseEXDialog = true;
			if (dialog.ShowDialog(this) == DialogResult.OK)
			{
				// Print raises PrintPage, which draws the page once.
				this.diagramPrintDocument.Print();
			}
		}

		private void diagramPrintDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			DiagramPage page = this.GetCurrentDiagramPage();
			if (page != null)
			{
				// DrawDiagramPage draws in inches; the page bounds are in hundredths of an inch.
				ReportDatabaseBuilder.SetPageSize(e.MarginBounds.Width / 100f, e.MarginBounds.Height / 100f);
				e.Graphics.TranslateTransform(e.MarginBounds.Left / 100f, e.MarginBounds.Top / 100f);
				// AutoFit is on only around this draw and is switched off straight after.
				DiagramRenderer.AutoFit = true;
				ReportDatabaseBuilder.DrawDiagramPage(e.Graphics, page, -1);
				DiagramRenderer.AutoFit = false;
			}
			// Always one page; if the diagram went away after the dialog, the page is left blank.
			e.HasMorePages = false;
		}

		private DiagramPage GetCurrentDiagramPage()
		{
			FaultTreeModel project = StartupManager.GetCurrentProject();
			// Each module keeps the index of its shown diagram in its own field, -1 for none: an
			// RBD with RootBlockIndex 4 gives an Rbds page for block 4.
			switch (ModuleLicense.GetActiveModule())
			{
				case ModuleLicense.ModuleKind.RBD:
					return project.RootBlockIndex == -1 ? null : new DiagramPage(DiagramPage.DiagramCategory.Rbds, project.RootBlockIndex, -1);
				case ModuleLicense.ModuleKind.Fault_Tree:
					return project.RootGateIndex == -1 ? null : new DiagramPage(DiagramPage.DiagramCategory.FaultTrees, project.RootGateIndex, -1);
				case ModuleLicense.ModuleKind.Event_Tree:
					return project.CharSpacing == -1 ? null : new DiagramPage(DiagramPage.DiagramCategory.EventTrees, project.CharSpacing, -1);
				case ModuleLicense.ModuleKind.Markov:
					return project.BlockCount == -1 ? null : new DiagramPage(DiagramPage.DiagramCategory.MarkovModels, project.BlockCount, -1);
			}
			// Other modules have no printable diagram.
			return null;
		}
	}
}
