/*
 * Handles mouse input on the reliability block diagram and converts between screen pixels and
 * model coordinates. Conversion uses the current root block's EndRange as the origin and its
 * Factor as model units per pixel. Mouse down reads the cursor mode and either selects, starts a
 * rubber band or drag, or adds a block, node, connection or annotation. Mouse move and mouse up
 * then work on shared static state: isSelecting with selectionEnd, or dragMode with dragAnchor.
 * Mouse leave clears that state without applying it. HitTestRbd finds the item under a pixel and
 * is shared by the mouse-down branches.
 */
using System;
using System.Windows.Forms;
using ReliabilityWorkbench;
partial class DiagramRenderer {
	/// <summary>
	/// The cursor mode picks the action. Select selects, drags or opens items. Block adds a block
	/// and Node adds a node. Connection and DiagonalConnection join two items with a connection. Label, Note
	/// and Hyperlink add a label, a note and a hyperlink in the RBD module. Clicks are ignored while
	/// an analysis runs.
	/// </summary>
	public static void HandleMouseDownRbd(MouseEventArgs e)
	{
		// While an analysis runs the whole click is dropped, so no branch below can change the
		// model.
		if (AnalysisState.IsAnalysisRunning())
		{
			return;
		}
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Select)
		{
			// HitTestRbd only reports items whose parent equals the current RootBlockIndex, so the
			// hit always belongs to the displayed level.
			ObjectSlot hit = DiagramRenderer.HitTestRbd(e.X, e.Y);
			// Row 1 is set by HitTestRbd only for the small handle square above a visible block's
			// or repeat block's top-right corner. Clicking it makes that block the displayed root.
			if (hit.Row == 1)
			{
				if (hit.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					model.RootBlockIndex = hit.Index;
					model.PushRecentObject(hit);
				}
				else if (hit.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					SeriesItem repeatBlock = model.GetRbdRepeatBlock(hit.Index);
					// A repeat block has no contents of its own, so the diagram switches to the
					// block it repeats, found through ParentId.
					model.RootBlockIndex = repeatBlock.ParentId;
					model.PushRecentObject(hit);
				}
				TreeViewBuilder.ClearSelectionOfKind(FaultTreeModel.ObjectType.RBDBLOCK);
				DiagramRenderer.ResetSelectionFlags();
				DiagramRenderer.RefreshDiagram();
			}
			// The empty default leaves text.Length at zero for non-block hits, so only block or
			// repeat-block clicks can open a hyperlink below.
			string text = "";
			if (hit.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord block = model.GetRbdBlock(hit.Index);
				text = block.Group;
			}
			else if (hit.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				SeriesItem repeatBlock = model.GetRbdRepeatBlock(hit.Index);
				ComponentRecord block = model.GetRbdBlock(repeatBlock.ParentId);
				text = block.Group;
			}
			// In the hyperlink symbol style, a block whose Group is non-empty acts as a link. In
			// editable mode the click opens the link and returns before any drag or selection.
			if (!DiagramRenderer.IsReadOnly && text.Length > 0 && model.BlockSymbolStyle == DiagramRenderer.DashStyle2.Value1)
			{
				DiagramRenderer.OpenHyperlink(text);
				return;
			}
			// A non-None drag part takes priority over item selection. The branches below run only
			// when the click is not on a drag part.
			DiagramRenderer.DragMode hitPart = DiagramRenderer.GetHitPart(e);
			if (hitPart != DiagramRenderer.DragMode.None)
			{
				DiagramRenderer.dragMode = hitPart;
				PointF2D screenPoint = new PointF2D((float)e.X, (float)e.Y);
				// dragAnchor is kept in model coordinates so later mouse moves can update it in
				// the same space.
				DiagramRenderer.dragAnchor.CopyFrom(DiagramRenderer.ToModelPointRbd(screenPoint));
				// connectorPath is reused here to hold the bounds returned by GetGroupBounds for
				// the current root. The drag offset is the anchor's distance from those bounds'
				// top-left corner, for example anchor (130, 75) and bounds at (100, 60) give (30,
				// 15).
				DiagramRenderer.connectorPath = DiagramRenderer.GetGroupBounds(model, model.RootBlockIndex, true, false);
				DiagramRenderer.dragOffset.X = DiagramRenderer.dragAnchor.X - DiagramRenderer.connectorPath.Left;
				DiagramRenderer.dragOffset.Y = DiagramRenderer.dragAnchor.Y - DiagramRenderer.connectorPath.Top;
			}
			else if (hit.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				// A plain click clears all selection flags first so only the clicked item stays
				// marked. Ctrl keeps the existing marks, which allows multi-selection.
				if (!DiagramRenderer.IsCtrlDown())
				{
					DiagramRenderer.ResetSelectionFlags();
				}
				ComponentRecord block = model.GetRbdBlock(hit.Index);
				// For blocks the mark is IsHidden. Ctrl on an already marked block clears it, and
				// every other click sets it, so Ctrl-click toggles.
				if (DiagramRenderer.IsCtrlDown() && block.IsHidden)
				{
					block.IsHidden = false;
				}
				else
				{
					block.IsHidden = true;
				}
				DiagramRenderer.RefreshDiagram();
			}
			else if (hit.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				if (!DiagramRenderer.IsCtrlDown())
				{
					DiagramRenderer.ResetSelectionFlags();
				}
				SeriesItem repeatBlock = model.GetRbdRepeatBlock(hit.Index);
				// Repeat blocks use IsEnabled as their mark, with the same Ctrl toggle rule as
				// blocks.
				if (DiagramRenderer.IsCtrlDown() && repeatBlock.IsEnabled)
				{
					repeatBlock.IsEnabled = false;
				}
				else
				{
					repeatBlock.IsEnabled = true;
				}
				DiagramRenderer.RefreshDiagram();
			}
			else if (hit.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				if (!DiagramRenderer.IsCtrlDown())
				{
					DiagramRenderer.ResetSelectionFlags();
				}
				CurveItem node = model.GetRbdNode(hit.Index);
				// Nodes use IsEnabled as their mark, with the same Ctrl toggle rule.
				if (DiagramRenderer.IsCtrlDown() && node.IsEnabled)
				{
					node.IsEnabled = false;
				}
				else
				{
					node.IsEnabled = true;
				}
				DiagramRenderer.RefreshDiagram();
			}
			else if (hit.Kind == FaultTreeModel.ObjectType.RBDCONNECTION)
			{
				if (!DiagramRenderer.IsCtrlDown())
				{
					DiagramRenderer.ResetSelectionFlags();
				}
				SectionLayout connection = model.GetRbdConnection(hit.Index);
				// Connections use IsActive as their mark, with the same Ctrl toggle rule.
				if (DiagramRenderer.IsCtrlDown() && connection.IsActive)
				{
					connection.IsActive = false;
				}
				else
				{
					connection.IsActive = true;
				}
				DiagramRenderer.RefreshDiagram();
			}
			else if (hit.Kind == FaultTreeModel.ObjectType.RBDLABEL)
			{
				if (!DiagramRenderer.IsCtrlDown())
				{
					DiagramRenderer.ResetSelectionFlags();
				}
				TextAnnotation label = model.GetRbdLabel(hit.Index);
				// In editable mode, a hyperlink label opens its Content and is never marked. An
				// empty Content does nothing beyond the earlier flag reset.
				if (!DiagramRenderer.IsReadOnly && label.Kind == TextAnnotation.AnnotationKind.Hyperlink)
				{
					if (label.Content.Length > 0)
					{
						DiagramRenderer.OpenHyperlink(label.Content);
					}
				}
				else if (DiagramRenderer.IsCtrlDown() && label.IsVisible)
				{
					label.IsVisible = false;
				}
				else
				{
					label.IsVisible = true;
				}
				DiagramRenderer.RefreshDiagram();
			}
			else
			{
				// A click on empty space starts a rubber band. lastPoint and selectionEnd both
				// start at the click, so the band is empty until the mouse moves.
				if (hit.Kind == FaultTreeModel.ObjectType.NULLOBJECT)
				{
					DiagramRenderer.isSelecting = true;
					PointF2D screenPoint = new PointF2D((float)e.X, (float)e.Y);
					DiagramRenderer.lastPoint = DiagramRenderer.ToModelPointRbd(screenPoint);
					DiagramRenderer.selectionEnd.CopyFrom(DiagramRenderer.lastPoint);
				}
			}
			// Every Select-mode click that reaches here refreshes the parent form's controls,
			// including the drag and rubber-band cases.
			DiagramRenderer.ParentForm.UpdateControls();
			return;
		}
		if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Block)
		{
			// Each add mode needs a displayed root block as parent. Without one, the user is told,
			// the cursor goes back to Select and the status line is cleared.
			if (model.RootBlockIndex == -1)
			{
				MessageHelper.ShowMessage(Translator.Translate("You must first add a RBD system block to the project"));
				DiagramRenderer.SetCursorMode(DiagramRenderer.CursorMode.Select);
				StatusDisplay.SetStatus("");
				return;
			}
			// The template is built only to read a new block's default Width and Height for the
			// free-area test.
			ComponentRecord template = new ComponentRecord("");
			PointF2D screenPoint = new PointF2D((float)e.X, (float)e.Y);
			Point2D position = DiagramRenderer.ToSnappedModelPoint(screenPoint);
			BoundsD area = new BoundsD(position.X, position.Y, template.Width, template.Height);
			// A position whose area overlaps something is rejected silently, and no undo step is
			// recorded.
			if (!DiagramRenderer.IsAreaFree(area, true))
			{
				return;
			}
			// The undo step is recorded before the model changes, so undo restores the state from
			// before the add.
			model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Block"));
			model.ResetState(AnalysisState.SearchMode.BlockDiagram);
			string code = model.GetObjectCode(FaultTreeModel.ObjectType.RBDBLOCK);
			// AddRbdBlock returns -1 on failure. In that case nothing is notified or redrawn,
			// although the undo step is already recorded.
			int index = model.AddRbdBlock(code);
			if (index != -1)
			{
				ComponentRecord block = model.GetRbdBlock(index);
				block.Family = model.Category;
				// Depth holds the parent block index. HitTestRbd compares it with RootBlockIndex,
				// so the new block shows at the current level.
				block.Depth = model.RootBlockIndex;
				block.StartRange.CopyFrom(position);
				ComponentRecord rootBlock = model.GetRbdBlock(model.RootBlockIndex);
				// A root block that gains a child is made visible, and the trees are rebuilt so
				// they show it.
				if (!rootBlock.IsVisible)
				{
					rootBlock.IsVisible = true;
					TreeViewBuilder.ResetTrees();
				}
				ChangeNotifier.NotifyObjectAdded(FaultTreeModel.ObjectType.RBDBLOCK);
				DiagramRenderer.RefreshDiagram();
				return;
			}
		}
		else
		{
			if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Connection || DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.DiagonalConnection)
			{
				if (model.RootBlockIndex == -1)
				{
					MessageHelper.ShowMessage(Translator.Translate("You must first add a RBD system block to the project"));
					DiagramRenderer.SetCursorMode(DiagramRenderer.CursorMode.Select);
					StatusDisplay.SetStatus("");
					return;
				}
				// Connections need two clicks. The first stores the source in DragItem, and the
				// second, on a different item, creates the connection. Clicks on anything other
				// than a block, repeat block or node are ignored.
				ObjectSlot target = DiagramRenderer.HitTestRbd(e.X, e.Y);
				if (target.Kind == FaultTreeModel.ObjectType.RBDBLOCK || target.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK || target.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					if (DiagramRenderer.DragItem.Kind == FaultTreeModel.ObjectType.NULLOBJECT)
					{
						DiagramRenderer.DragItem.CopyFrom(target);
						StatusDisplay.SetStatus(Translator.Translate("Select output block or node"));
						return;
					}
					// Clicking the stored source again does nothing, so an item cannot connect to
					// itself and DragItem stays pending.
					if (target.Kind != DiagramRenderer.DragItem.Kind || target.Index != DiagramRenderer.DragItem.Index)
					{
						// A pair that is already linked in either direction is refused. For
						// example, if A→B exists, both A→B and B→A return here with DragItem still
						// set.
						for (int i = 0; i < model.RbdConnectionCount(); i++)
						{
							SectionLayout existing = model.GetRbdConnection(i);
							if (existing.PrimaryReference.Kind == DiagramRenderer.DragItem.Kind && existing.PrimaryReference.Index == DiagramRenderer.DragItem.Index && existing.SecondaryReference.Kind == target.Kind && existing.SecondaryReference.Index == target.Index)
							{
								return;
							}
							if (existing.SecondaryReference.Kind == DiagramRenderer.DragItem.Kind && existing.SecondaryReference.Index == DiagramRenderer.DragItem.Index && existing.PrimaryReference.Kind == target.Kind && existing.PrimaryReference.Index == target.Index)
							{
								return;
							}
						}
						model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Connection"));
						string code = model.GetObjectCode(FaultTreeModel.ObjectType.RBDCONNECTION);
						int index = model.AddRbdConnection(code);
						if (index != -1)
						{
							SectionLayout connection = model.GetRbdConnection(index);
							connection.PrimaryReference.CopyFrom(DiagramRenderer.DragItem);
							connection.SecondaryReference.CopyFrom(target);
							// GroupId ties the connection to the current level. HitTestRbd only
							// tests connections whose GroupId equals RootBlockIndex.
							connection.GroupId = model.RootBlockIndex;
							// Connection mode gives an elbowed horizontal route, and
							// DiagonalConnection a straight line between centers, as traced in
							// HitTestRbd.
							if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Connection)
							{
								connection.Orientation = SectionLayout.Orientation2.Horizontal;
							}
							else
							{
								connection.Orientation = SectionLayout.Orientation2.Diagonal;
							}
							ChangeNotifier.NotifyObjectAdded(FaultTreeModel.ObjectType.RBDCONNECTION);
							DiagramRenderer.RefreshDiagram();
							StatusDisplay.SetStatus(Translator.Translate("Select input block or node"));
							// Clearing DragItem after a successful add lets the next click start a
							// new pair. If AddRbdConnection fails, the source stays pending.
							DiagramRenderer.DragItem.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
						}
					}
				}
			}
			else
			{
				if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Node)
				{
					if (model.RootBlockIndex == -1)
					{
						MessageHelper.ShowMessage(Translator.Translate("You must first add a RBD system block to the project"));
						DiagramRenderer.SetCursorMode(DiagramRenderer.CursorMode.Select);
						StatusDisplay.SetStatus("");
						return;
					}
					CurveItem template = new CurveItem("");
					PointF2D screenPoint = new PointF2D((float)e.X, (float)e.Y);
					Point2D position = DiagramRenderer.ToSnappedModelPoint(screenPoint);
					// A node is stored by its center with half-size Scale, so the free-area box is
					// centered on the click. For example, Scale 5 at (100, 40) tests (95, 35, 10,
					// 10).
					BoundsD area = new BoundsD(position.X - template.Scale, position.Y - template.Scale, 2.0 * template.Scale, 2.0 * template.Scale);
					if (!DiagramRenderer.IsAreaFree(area, true))
					{
						return;
					}
					model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Node"));
					string code = model.GetObjectCode(FaultTreeModel.ObjectType.RBDNODE);
					int index = model.AddRbdNode(code);
					if (index != -1)
					{
						CurveItem node = model.GetRbdNode(index);
						node.ParentId = model.RootBlockIndex;
						// Options holds the node center. HitTestRbd tests center ± Scale against
						// it.
						node.Options.CopyFrom(position);
						ComponentRecord rootBlock = model.GetRbdBlock(model.RootBlockIndex);
						if (!rootBlock.IsVisible)
						{
							rootBlock.IsVisible = true;
							TreeViewBuilder.ResetTrees();
						}
						ChangeNotifier.NotifyObjectAdded(FaultTreeModel.ObjectType.RBDNODE);
						DiagramRenderer.RefreshDiagram();
						return;
					}
				}
				else if ((DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Label || DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Note || DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Hyperlink) && ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
				{
					if (model.RootBlockIndex == -1)
					{
						MessageHelper.ShowMessage(Translator.Translate("You must first add a RBD system block to the project"));
						DiagramRenderer.SetCursorMode(DiagramRenderer.CursorMode.Select);
						StatusDisplay.SetStatus("");
						return;
					}
					TextAnnotation template = new TextAnnotation("");
					PointF2D screenPoint = new PointF2D((float)e.X, (float)e.Y);
					Point2D position = DiagramRenderer.ToSnappedModelPoint(screenPoint);
					BoundsD area;
					if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Label)
					{
						// A text label is tested with the template's size. Notes and hyperlinks
						// are tested with a fixed 16 by 16 model-unit box at the click.
						area = new BoundsD(position.X, position.Y, template.Width, template.Height);
					}
					else
					{
						area = new BoundsD(position.X, position.Y, 16.0, 16.0);
					}
					if (!DiagramRenderer.IsAreaFree(area, true))
					{
						return;
					}
					if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Note)
					{
						model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Note"));
					}
					else if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Hyperlink)
					{
						model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Hyperlink"));
					}
					else
					{
						model.RecordUndoStep(UndoAction.UndoKind.Add, Translator.Translate("Label"));
					}
					string code = model.GetObjectCode(FaultTreeModel.ObjectType.RBDLABEL);
					int index = model.AddRbdLabel(code);
					if (index != -1)
					{
						TextAnnotation label = model.GetRbdLabel(index);
						// label.Index stores the parent block, compared with RootBlockIndex during
						// hit testing. Format stores the top-left position.
						label.Index = model.RootBlockIndex;
						label.Format.CopyFrom(position);
						// All three annotation kinds share the RBDLABEL list and code and differ
						// only in Kind.
						if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Label)
						{
							label.Kind = TextAnnotation.AnnotationKind.Text;
						}
						else if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Note)
						{
							label.Kind = TextAnnotation.AnnotationKind.Note;
						}
						else if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Hyperlink)
						{
							label.Kind = TextAnnotation.AnnotationKind.Hyperlink;
						}
						ChangeNotifier.NotifyObjectAdded(FaultTreeModel.ObjectType.RBDLABEL);
						DiagramRenderer.RefreshDiagram();
						return;
					}
				}
			}
		}
	}
	public static void HandleMouseUpRbd(MouseEventArgs e)
	{
		// Ending a rubber band replaces the selection: flags are cleared first, then the items
		// inside the band are marked.
		if (DiagramRenderer.isSelecting)
		{
			DiagramRenderer.ResetSelectionFlags();
			DiagramRenderer.SelectItemsInRubberBand();
			DiagramRenderer.isSelecting = false;
			DiagramRenderer.RefreshDiagram();
			DiagramRenderer.ParentForm.UpdateControls();
		}
		// A pending drag is applied once, on release, by ResizeOrMoveSelection from the stored
		// anchor and offset. Intermediate moves only redraw.
		if (DiagramRenderer.dragMode != DiagramRenderer.DragMode.None)
		{
			DiagramRenderer.ResizeOrMoveSelection();
			DiagramRenderer.dragMode = DiagramRenderer.DragMode.None;
			DiagramRenderer.RefreshDiagram();
		}
	}
	public static void HandleMouseMoveRbd(MouseEventArgs e)
	{
		if (AnalysisState.IsAnalysisRunning())
		{
			return;
		}
		// During a rubber band only selectionEnd moves. Clearing CurrentTarget stops the hover
		// highlight while the band is drawn.
		if (DiagramRenderer.isSelecting)
		{
			PointF2D screenPoint = new PointF2D((float)e.X, (float)e.Y);
			DiagramRenderer.selectionEnd = DiagramRenderer.ToModelPointRbd(screenPoint);
			DiagramRenderer.CurrentTarget.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
			DiagramRenderer.RefreshDiagram();
			return;
		}
		if (DiagramRenderer.dragMode != DiagramRenderer.DragMode.None)
		{
			PointF2D screenPoint = new PointF2D((float)e.X, (float)e.Y);
			// dragAnchor is replaced with the current model point. The grab offset from mouse down
			// stays as recorded.
			DiagramRenderer.dragAnchor = DiagramRenderer.ToModelPointRbd(screenPoint);
			DiagramRenderer.CurrentTarget.Kind = FaultTreeModel.ObjectType.NULLOBJECT;
			DiagramRenderer.RefreshDiagram();
			return;
		}
		if (DiagramRenderer.cursorMode == DiagramRenderer.CursorMode.Select)
		{
			DiagramRenderer.GetHitPart(e);
			// Hover is updated only when no drag is in progress, and the diagram is redrawn only
			// when UpdateHoverTarget returns true.
			if (!DiagramRenderer.IsDragInProgress && DiagramRenderer.UpdateHoverTarget(e))
			{
				DiagramRenderer.RefreshDiagram();
			}
		}
	}
	public static void HandleMouseLeaveRbd(EventArgs e)
	{
		// Leaving the control cancels a band or drag without applying it, because the mouse-up
		// handlers never see the release.
		if (DiagramRenderer.isSelecting || DiagramRenderer.dragMode != DiagramRenderer.DragMode.None)
		{
			DiagramRenderer.isSelecting = false;
			DiagramRenderer.dragMode = DiagramRenderer.DragMode.None;
			DiagramRenderer.RefreshDiagram();
		}
	}
	/// <summary>
	/// Screen to model: model = EndRange + pixel × Factor. For example, EndRange (50, 20), Factor 2
	/// and pixel (10, 5) give (70, 30). With no root block a fresh Point2D is returned unchanged.
	/// </summary>
	public static Point2D ToModelPointRbd(PointF2D point)
	{
		Point2D result = new Point2D();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootBlockIndex == -1)
		{
			return result;
		}
		ComponentRecord rootBlock = model.GetRbdBlock(model.RootBlockIndex);
		result.X = rootBlock.EndRange.X + (double)point.X * rootBlock.Factor;
		result.Y = rootBlock.EndRange.Y + (double)point.Y * rootBlock.Factor;
		return result;
	}
	/// <summary>
	/// Scales a pixel length by the root block's Factor, so 10 pixels at Factor 2 gives 20 model
	/// units. With no root block it returns 0.
	/// </summary>
	public static double ToModelLength(float length)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootBlockIndex == -1)
		{
			return 0.0;
		}
		ComponentRecord rootBlock = model.GetRbdBlock(model.RootBlockIndex);
		return (double)length * rootBlock.Factor;
	}
	public static PointF2D ToScreenPoint(Point2D point)
	{
		PointF2D result = new PointF2D();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootBlockIndex == -1)
		{
			return result;
		}
		ComponentRecord rootBlock = model.GetRbdBlock(model.RootBlockIndex);
		// A zero Factor would divide by zero, so the default point is returned instead.
		if (rootBlock.Factor == 0.0)
		{
			return result;
		}
		// This is the inverse of ToModelPointRbd: screen = (model - EndRange) / Factor.
		result.X = (float)((point.X - rootBlock.EndRange.X) / rootBlock.Factor);
		result.Y = (float)((point.Y - rootBlock.EndRange.Y) / rootBlock.Factor);
		return result;
	}
	/// <summary>
	/// Model length divided by Factor, so 20 units at Factor 2 gives 10 pixels. With no root block
	/// or a zero Factor it returns 0.
	/// </summary>
	public static float ToScreenLength(double length)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootBlockIndex == -1)
		{
			return 0f;
		}
		ComponentRecord rootBlock = model.GetRbdBlock(model.RootBlockIndex);
		if (rootBlock.Factor == 0.0)
		{
			return 0f;
		}
		return (float)(length / rootBlock.Factor);
	}
	/// <summary>
	/// Tests items in a fixed order and returns the first match: blocks, repeat blocks, nodes,
	/// labels, then connections. Only items whose parent matches RootBlockIndex can match. With no
	/// match the ObjectSlot is returned as constructed.
	/// </summary>
	public static ObjectSlot HitTestRbd(int x, int y)
	{
		ObjectSlot hit = new ObjectSlot();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// The six points are allocated once and reused for every connection's route below.
		Point2D[] points = new Point2D[6];
		for (int i = 0; i < 6; i++)
		{
			points[i] = new Point2D();
		}
		// The handle is 10 model units square, sitting 2 units above the item, and both sizes are
		// converted to pixels at the current scale.
		float handleSize = DiagramRenderer.ToScreenLength(10.0);
		float handleGap = DiagramRenderer.ToScreenLength(2.0);
		for (int j = 0; j < model.RbdBlockCount(); j++)
		{
			ComponentRecord block = model.GetRbdBlock(j);
			PointF2D topLeft = DiagramRenderer.ToScreenPoint(block.StartRange);
			float width = DiagramRenderer.ToScreenLength(block.Width);
			float height = DiagramRenderer.ToScreenLength(block.Height);
			// The body test runs before the handle test. A body hit sets Row -1, and in the
			// hyperlink symbol style a block with a non-empty Group gets Column 2.
			if (model.RootBlockIndex == block.Depth && (float)x >= topLeft.X && (float)x <= topLeft.X + width && (float)y >= topLeft.Y && (float)y <= topLeft.Y + height)
			{
				hit.Index = j;
				hit.Row = -1;
				hit.Target = model;
				hit.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
				ComponentRecord hitBlock = model.GetRbdBlock(hit.Index);
				if (model.BlockSymbolStyle == DiagramRenderer.DashStyle2.Value1 && hitBlock.Group.Length > 0)
				{
					hit.Column = 2;
				}
				return hit;
			}
			// The handle sits just above the top-right corner. With top-left (100, 200), width 80,
			// handleSize 10 and gap 2, it covers x 170–180 and y 188–198. It is only active when
			// the block IsVisible.
			if (model.RootBlockIndex == block.Depth && block.IsVisible && (float)x >= topLeft.X + width - handleSize && (float)x <= topLeft.X + width && (float)y >= topLeft.Y - handleSize - handleGap && (float)y <= topLeft.Y - handleGap)
			{
				hit.Index = j;
				hit.Target = model;
				hit.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
				hit.Row = 1;
				return hit;
			}
		}
		for (int k = 0; k < model.RbdRepeatBlockCount(); k++)
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(k);
			// Repeat blocks take their handle visibility and hyperlink Group from the block they
			// repeat, not from themselves.
			ComponentRecord block = model.GetRbdBlock(repeatBlock.ParentId);
			PointF2D topLeft = DiagramRenderer.ToScreenPoint(repeatBlock.Options);
			// For repeat blocks, SortOrder is the field compared with the displayed root. Options
			// holds the top-left corner.
			if (model.RootBlockIndex == repeatBlock.SortOrder && (float)x >= topLeft.X && (float)x <= topLeft.X + DiagramRenderer.ToScreenLength(repeatBlock.Width) && (float)y >= topLeft.Y && (float)y <= topLeft.Y + DiagramRenderer.ToScreenLength(repeatBlock.Height))
			{
				hit.Index = k;
				hit.Target = model;
				hit.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
				SeriesItem hitRepeatBlock = model.GetRbdRepeatBlock(hit.Index);
				ComponentRecord hitBlock = model.GetRbdBlock(hitRepeatBlock.ParentId);
				if (model.BlockSymbolStyle == DiagramRenderer.DashStyle2.Value1 && hitBlock.Group.Length > 0)
				{
					hit.Column = 2;
				}
				return hit;
			}
			if (model.RootBlockIndex == repeatBlock.SortOrder && block.IsVisible && (float)x >= topLeft.X + DiagramRenderer.ToScreenLength(repeatBlock.Width) - handleSize && (float)x <= topLeft.X + DiagramRenderer.ToScreenLength(repeatBlock.Width) && (float)y >= topLeft.Y - handleSize - handleGap && (float)y <= topLeft.Y - handleGap)
			{
				hit.Index = k;
				hit.Target = model;
				hit.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
				hit.Row = 1;
				return hit;
			}
		}
		for (int l = 0; l < model.RbdNodeCount(); l++)
		{
			CurveItem node = model.GetRbdNode(l);
			PointF2D center = DiagramRenderer.ToScreenPoint(node.Options);
			// Nodes are hit inside the square of half-size Scale around their center, not inside a
			// circle.
			if (model.RootBlockIndex == node.ParentId && (float)x >= center.X - DiagramRenderer.ToScreenLength(node.Scale) && (float)x <= center.X + DiagramRenderer.ToScreenLength(node.Scale) && (float)y >= center.Y - DiagramRenderer.ToScreenLength(node.Scale) && (float)y <= center.Y + DiagramRenderer.ToScreenLength(node.Scale))
			{
				hit.Index = l;
				hit.Target = model;
				hit.Kind = FaultTreeModel.ObjectType.RBDNODE;
				return hit;
			}
		}
		for (int m = 0; m < model.RbdLabelCount(); m++)
		{
			TextAnnotation label = model.GetRbdLabel(m);
			PointF2D topLeft = DiagramRenderer.ToScreenPoint(label.Format);
			// Text labels are hit across their full Width and Height.
			if (model.RootBlockIndex == label.Index && label.Kind == TextAnnotation.AnnotationKind.Text && (float)x >= topLeft.X && (float)x <= topLeft.X + DiagramRenderer.ToScreenLength(label.Width) && (float)y >= topLeft.Y && (float)y <= topLeft.Y + DiagramRenderer.ToScreenLength(label.Height))
			{
				hit.Index = m;
				hit.Target = model;
				hit.Kind = FaultTreeModel.ObjectType.RBDLABEL;
				return hit;
			}
			// Notes and hyperlinks are hit on a 16 by 16 pixel icon. Column is 1 for a note, 2 for
			// another kind when editable, and 0 when read-only.
			if (model.RootBlockIndex == label.Index && label.Kind != TextAnnotation.AnnotationKind.Text && (float)x >= topLeft.X && (float)x <= topLeft.X + 16f && (float)y >= topLeft.Y && (float)y <= topLeft.Y + 16f)
			{
				hit.Index = m;
				if (label.Kind == TextAnnotation.AnnotationKind.Note)
				{
					hit.Column = 1;
				}
				else if (!DiagramRenderer.IsReadOnly)
				{
					hit.Column = 2;
				}
				else
				{
					hit.Column = 0;
				}
				hit.Target = model;
				hit.Kind = FaultTreeModel.ObjectType.RBDLABEL;
				return hit;
			}
		}
		double maxStub = 25.0;
		double startX = 0.0;
		double startY = 0.0;
		double endX = 0.0;
		double endY = 0.0;
		double startStubX = 0.0;
		double endStubX = 0.0;
		// maxStub and tolerance are in model units, because the click is converted to a model
		// point before the connection tests.
		double tolerance = 7.0;
		PointF2D screenPoint = new PointF2D((float)x, (float)y);
		Point2D point = DiagramRenderer.ToModelPointRbd(screenPoint);
		for (int n = 0; n < model.RbdConnectionCount(); n++)
		{
			SectionLayout connection = model.GetRbdConnection(n);
			if (connection.GroupId == model.RootBlockIndex)
			{
				// Horizontal routes leave from the source's right edge at mid-height. Diagonal
				// routes leave from its center. For a node, the right edge is center X + Scale.
				if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					ComponentRecord fromBlock = model.GetRbdBlock(connection.PrimaryReference.Index);
					if (connection.Orientation == SectionLayout.Orientation2.Horizontal)
					{
						startX = fromBlock.StartRange.X + fromBlock.Width;
					}
					else
					{
						startX = fromBlock.StartRange.X + 0.5 * fromBlock.Width;
					}
					startY = fromBlock.StartRange.Y + 0.5 * fromBlock.Height;
					startStubX = startX;
				}
				else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					SeriesItem fromRepeatBlock = model.GetRbdRepeatBlock(connection.PrimaryReference.Index);
					if (connection.Orientation == SectionLayout.Orientation2.Horizontal)
					{
						startX = fromRepeatBlock.Options.X + fromRepeatBlock.Width;
					}
					else
					{
						startX = fromRepeatBlock.Options.X + 0.5 * fromRepeatBlock.Width;
					}
					startY = fromRepeatBlock.Options.Y + 0.5 * fromRepeatBlock.Height;
					startStubX = startX;
				}
				else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					CurveItem fromNode = model.GetRbdNode(connection.PrimaryReference.Index);
					if (connection.Orientation == SectionLayout.Orientation2.Horizontal)
					{
						startX = fromNode.Options.X + fromNode.Scale;
					}
					else
					{
						startX = fromNode.Options.X;
					}
					startY = fromNode.Options.Y;
					startStubX = startX;
				}
				// Horizontal routes enter the target's left edge at mid-height. Diagonal routes
				// enter its center. For a node, the left edge is center X − Scale.
				if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
				{
					ComponentRecord toBlock = model.GetRbdBlock(connection.SecondaryReference.Index);
					if (connection.Orientation == SectionLayout.Orientation2.Horizontal)
					{
						endX = toBlock.StartRange.X;
					}
					else
					{
						endX = toBlock.StartRange.X + 0.5 * toBlock.Width;
					}
					endY = toBlock.StartRange.Y + 0.5 * toBlock.Height;
					endStubX = endX;
				}
				else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
				{
					SeriesItem toRepeatBlock = model.GetRbdRepeatBlock(connection.SecondaryReference.Index);
					if (connection.Orientation == SectionLayout.Orientation2.Horizontal)
					{
						endX = toRepeatBlock.Options.X;
					}
					else
					{
						endX = toRepeatBlock.Options.X + 0.5 * toRepeatBlock.Width;
					}
					endY = toRepeatBlock.Options.Y + 0.5 * toRepeatBlock.Height;
					endStubX = endX;
				}
				else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					CurveItem toNode = model.GetRbdNode(connection.SecondaryReference.Index);
					if (connection.Orientation == SectionLayout.Orientation2.Horizontal)
					{
						endX = toNode.Options.X - toNode.Scale;
					}
					else
					{
						endX = toNode.Options.X;
					}
					endY = toNode.Options.Y;
					endStubX = endX;
				}
				bool straight = false;
				if (connection.Orientation == SectionLayout.Orientation2.Diagonal)
				{
					straight = true;
				}
				// A horizontal link between two nodes is tested as a straight line when the nodes
				// share a center X (using the centers) or a center Y.
				if (connection.Orientation == SectionLayout.Orientation2.Horizontal && connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE && connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
				{
					CurveItem firstNode = model.GetRbdNode(connection.PrimaryReference.Index);
					CurveItem secondNode = model.GetRbdNode(connection.SecondaryReference.Index);
					if (firstNode.Options.X == secondNode.Options.X)
					{
						startX = firstNode.Options.X;
						endX = secondNode.Options.X;
						straight = true;
					}
					else
					{
						if (firstNode.Options.Y == secondNode.Options.Y)
						{
							straight = true;
						}
					}
				}
				if (straight)
				{
					// A click outside the segment's bounding box, grown by tolerance on every
					// side, cannot hit this connection.
					if ((startX <= endX && point.X < startX - tolerance) || (startX >= endX && point.X < endX - tolerance) || (startY <= endY && point.Y < startY - tolerance) || (startY >= endY && point.Y < endY - tolerance) || (startX <= endX && point.X > endX + tolerance) || (startX >= endX && point.X > startX + tolerance) || (startY <= endY && point.Y > endY + tolerance) || (startY >= endY && point.Y > startY + tolerance))
					{
						continue;
					}
					double distanceX = -1.0;
					double distanceY = -1.0;
					// The distance is measured vertically and horizontally to the line y = slope·x
					// + intercept. For example, from (0, 0) to (100, 50) the slope is 0.5. The
					// click (40, 23) gives distanceY 3 and distanceX 6, both within 7, so it is a
					// hit.
					if (startX != endX)
					{
						double slope = (endY - startY) / (endX - startX);
						double intercept = startY - slope * startX;
						distanceY = Math.Abs(point.Y - slope * point.X - intercept);
						if (slope != 0.0)
						{
							distanceX = Math.Abs(point.X - (point.Y - intercept) / slope);
						}
					}
					else
					{
						// For a vertical line only the horizontal distance applies. distanceY
						// stays −1, which the check below treats as not measured.
						distanceX = Math.Abs(point.X - startX);
					}
					if ((distanceX >= 0.0 && distanceX <= tolerance) || (distanceY >= 0.0 && distanceY <= tolerance))
					{
						hit.Index = n;
						hit.Target = model;
						hit.Kind = FaultTreeModel.ObjectType.RBDCONNECTION;
						return hit;
					}
					continue;
				}
				Point2D[] path;
				int pointCount;
				// A forward link gets a four-point elbow. Its vertical run sits midway between the
				// stubs, but no more than maxStub past the start. For example, start (100, 50) and
				// end (200, 90) give (100, 50), (125, 50), (125, 90), (200, 90).
				if (startX < endX)
				{
					points[0].X = startX;
					points[0].Y = startY;
					points[3].X = endX;
					points[3].Y = endY;
					points[1].X = 0.5 * (startStubX + endStubX);
					if (points[1].X - points[0].X > maxStub)
					{
						points[1].X = points[0].X + maxStub;
					}
					points[1].Y = points[0].Y;
					points[2].X = points[1].X;
					points[2].Y = points[3].Y;
					int count = 4;
					path = points;
					pointCount = count;
				}
				else
				{
					// A backward link gets a six-point route. It steps originX right of the start,
					// runs vertically to mid-height, crosses to originX left of the end, and then
					// drops to the end.
					points[0].X = startX;
					points[0].Y = startY;
					points[1].X = startStubX + DiagramRenderer.originX;
					points[1].Y = points[0].Y;
					points[2].X = points[1].X;
					points[2].Y = 0.5 * (startY + endY);
					points[3].X = endStubX - DiagramRenderer.originX;
					points[3].Y = points[2].Y;
					points[4].X = points[3].X;
					points[4].Y = endY;
					points[5].X = endX;
					points[5].Y = endY;
					int count = 6;
					path = points;
					pointCount = count;
				}
				for (int s = 0; s < pointCount - 1; s++)
				{
					// Each axis-aligned segment is hit strictly between its endpoints along its
					// axis and within tolerance across it. Zero-length and diagonal segments never
					// match.
					if ((path[s].X == path[s + 1].X && path[s].Y < path[s + 1].Y && point.Y > path[s].Y && point.Y < path[s + 1].Y && point.X > path[s].X - tolerance && point.X < path[s].X + tolerance) || (path[s].X == path[s + 1].X && path[s].Y > path[s + 1].Y && point.Y < path[s].Y && point.Y > path[s + 1].Y && point.X > path[s].X - tolerance && point.X < path[s].X + tolerance) || (path[s].Y == path[s + 1].Y && path[s].X < path[s + 1].X && point.X > path[s].X && point.X < path[s + 1].X && point.Y > path[s].Y - tolerance && point.Y < path[s].Y + tolerance) || (path[s].Y == path[s + 1].Y && path[s].X > path[s + 1].X && point.X < path[s].X && point.X > path[s + 1].X && point.Y > path[s].Y - tolerance && point.Y < path[s].Y + tolerance))
					{
						hit.Index = n;
						hit.Target = model;
						hit.Kind = FaultTreeModel.ObjectType.RBDCONNECTION;
						return hit;
					}
				}
			}
		}
		return hit;
	}
	/// <summary>
	/// Converts a pixel to model coordinates and rounds it to the nearest grid point, as used for
	/// placing new items.
	/// </summary>
	public static Point2D ToSnappedModelPoint(PointF2D point)
	{
		Point2D modelPoint = DiagramRenderer.ToModelPointRbd(point);
		return DiagramRenderer.RoundToGrid(modelPoint);
	}
	public static Point2D SnapPoint(Point2D point)
	{
		return DiagramRenderer.RoundToGrid(point);
	}
	/// <summary>
	/// Rounds each axis to the nearest multiple of originX or originY after truncating to int. With
	/// spacing 10, 37 gives 40, 35 gives 30 and −37 gives −40. Both spacings must truncate to at
	/// least 1, since Math.DivRem throws on zero.
	/// </summary>
	private static Point2D RoundToGrid(Point2D point)
	{
		Point2D snapped = new Point2D(point.X, point.Y);
		int remainder;
		// DivRem truncates toward zero, so the remainder carries the sign of the value. The two
		// checks below round negative values away from zero symmetrically.
		int cellX = Math.DivRem((int)point.X, (int)DiagramRenderer.originX, out remainder);
		int halfX = (int)DiagramRenderer.originX / 2;
		// A remainder exactly equal to half the spacing rounds toward zero, so 35 with spacing 10
		// snaps to 30.
		if (remainder > halfX)
		{
			cellX++;
		}
		else if (remainder < -halfX)
		{
			cellX--;
		}
		snapped.X = (double)(DiagramRenderer.originX * (double)cellX);
		int cellY = Math.DivRem((int)point.Y, (int)DiagramRenderer.originY, out remainder);
		int halfY = (int)DiagramRenderer.originY / 2;
		if (remainder > halfY)
		{
			cellY++;
		}
		else if (remainder < -halfY)
		{
			cellY--;
		}
		snapped.Y = (double)(DiagramRenderer.originY * (double)cellY);
		return snapped;
	}
}
