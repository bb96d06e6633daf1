/*
 * Lays out and paints a fault tree diagram for the current project. It also scans the connections
 * of a reliability block diagram to find the single entry and exit item at one level. LayoutNodes
 * stores its tree on the gates themselves: Weight holds the index of the gate that owns each gate
 * and is -1 for gates not reached. Order and Depth hold reference counts. DrawSelectedNeighborhood
 * and the label code read those fields back, so a layout must run before drawing. RenderDiagram
 * triggers that layout when a fault tree has just been selected. It then draws the background, the
 * symbols, the free labels and the overlays, in that order.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

internal partial class DiagramRenderer
{
	/// <summary>
	/// Finds the one item at a level with no incoming connection (First) and the one with no
	/// outgoing connection (Second). The level field differs by kind: Depth for blocks, SortOrder
	/// for repeat blocks and ParentId for nodes. Margin, Flags and Rank serve as scratch marks and
	/// are left set on return. Swapped is true only when each search finds exactly one item. For
	/// A→B→C all at level 2, First is A, Second is C and Swapped is true.
	/// </summary>
	public static SwapPair FindUnplacedItemAtLevel(FaultTreeModel model, int level)
	{
		SwapPair result = new SwapPair();
		// A level of -1 returns the default pair, and no scratch marks are touched.
		if (level == -1)
		{
			return result;
		}
		bool found = false;
		int i = 0;
		// Every mark is reset first, so marks left over from an earlier call cannot hide an item.
		while (i < model.RbdBlockCount())
		{
			ComponentRecord block = model.GetRbdBlock(i);
			block.Margin = 0;
			i++;
		}
		int j = 0;
		while (j < model.RbdRepeatBlockCount())
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(j);
			repeatBlock.Flags = 0;
			j++;
		}
		int k = 0;
		while (k < model.RbdNodeCount())
		{
			CurveItem node = model.GetRbdNode(k);
			node.Rank = 0;
			k++;
		}
		int l = 0;
		// Marks each item at this level that is the SecondaryReference of some connection. Items
		// still at 0 afterwards have no incoming connection.
		while (l < model.RbdConnectionCount())
		{
			SectionLayout connection = model.GetRbdConnection(l);
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord targetBlock = model.GetRbdBlock(connection.SecondaryReference.Index);
				if (targetBlock.Depth == level)
				{
					targetBlock.Margin = 1;
				}
			}
			else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				SeriesItem targetRepeatBlock = model.GetRbdRepeatBlock(connection.SecondaryReference.Index);
				if (targetRepeatBlock.SortOrder == level)
				{
					targetRepeatBlock.Flags = 1;
				}
			}
			else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				CurveItem targetNode = model.GetRbdNode(connection.SecondaryReference.Index);
				if (targetNode.ParentId == level)
				{
					targetNode.Rank = 1;
				}
			}
			l++;
		}
		// Searches blocks, then repeat blocks, then nodes. A second unmarked match returns at
		// once, with First holding the first match and Swapped still false.
		int m = 0;
		while (m < model.RbdBlockCount())
		{
			ComponentRecord block = model.GetRbdBlock(m);
			if (block.Depth == level && block.Margin == 0)
			{
				if (found)
				{
					return result;
				}
				found = true;
				result.First.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
				result.First.Index = m;
			}
			m++;
		}
		int n = 0;
		while (n < model.RbdRepeatBlockCount())
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(n);
			if (repeatBlock.SortOrder == level && repeatBlock.Flags == 0)
			{
				if (found)
				{
					return result;
				}
				found = true;
				result.First.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
				result.First.Index = n;
			}
			n++;
		}
		int nodeSearchIndex = 0;
		while (nodeSearchIndex < model.RbdNodeCount())
		{
			CurveItem node = model.GetRbdNode(nodeSearchIndex);
			if (node.ParentId == level && node.Rank == 0)
			{
				if (found)
				{
					return result;
				}
				found = true;
				result.First.Kind = FaultTreeModel.ObjectType.RBDNODE;
				result.First.Index = nodeSearchIndex;
			}
			nodeSearchIndex++;
		}
		// No item without an incoming connection: the pair comes back with First unset.
		if (!found)
		{
			return result;
		}
		// The second phase repeats the marking with PrimaryReference, so an unmarked item now has
		// no outgoing connection.
		found = false;
		int blockClearIndex = 0;
		while (blockClearIndex < model.RbdBlockCount())
		{
			ComponentRecord block = model.GetRbdBlock(blockClearIndex);
			block.Margin = 0;
			blockClearIndex++;
		}
		int repeatClearIndex = 0;
		while (repeatClearIndex < model.RbdRepeatBlockCount())
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(repeatClearIndex);
			repeatBlock.Flags = 0;
			repeatClearIndex++;
		}
		int nodeClearIndex = 0;
		while (nodeClearIndex < model.RbdNodeCount())
		{
			CurveItem node = model.GetRbdNode(nodeClearIndex);
			node.Rank = 0;
			nodeClearIndex++;
		}
		int connectionScanIndex = 0;
		while (connectionScanIndex < model.RbdConnectionCount())
		{
			SectionLayout connection = model.GetRbdConnection(connectionScanIndex);
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord sourceBlock = model.GetRbdBlock(connection.PrimaryReference.Index);
				if (sourceBlock.Depth == level)
				{
					sourceBlock.Margin = 1;
				}
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				SeriesItem sourceRepeatBlock = model.GetRbdRepeatBlock(connection.PrimaryReference.Index);
				if (sourceRepeatBlock.SortOrder == level)
				{
					sourceRepeatBlock.Flags = 1;
				}
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				CurveItem sourceNode = model.GetRbdNode(connection.PrimaryReference.Index);
				if (sourceNode.ParentId == level)
				{
					sourceNode.Rank = 1;
				}
			}
			connectionScanIndex++;
		}
		// Uses the same one-match rule as the first phase. A second match returns with Second
		// holding the earlier match and Swapped false.
		int endBlockIndex = 0;
		while (endBlockIndex < model.RbdBlockCount())
		{
			ComponentRecord block = model.GetRbdBlock(endBlockIndex);
			if (block.Depth == level && block.Margin == 0)
			{
				if (found)
				{
					return result;
				}
				found = true;
				result.Second.Kind = FaultTreeModel.ObjectType.RBDBLOCK;
				result.Second.Index = endBlockIndex;
			}
			endBlockIndex++;
		}
		int endRepeatIndex = 0;
		while (endRepeatIndex < model.RbdRepeatBlockCount())
		{
			SeriesItem repeatBlock = model.GetRbdRepeatBlock(endRepeatIndex);
			if (repeatBlock.SortOrder == level && repeatBlock.Flags == 0)
			{
				if (found)
				{
					return result;
				}
				found = true;
				result.Second.Kind = FaultTreeModel.ObjectType.RBDREPEATBLOCK;
				result.Second.Index = endRepeatIndex;
			}
			endRepeatIndex++;
		}
		int endNodeIndex = 0;
		while (endNodeIndex < model.RbdNodeCount())
		{
			CurveItem node = model.GetRbdNode(endNodeIndex);
			if (node.ParentId == level && node.Rank == 0)
			{
				if (found)
				{
					return result;
				}
				found = true;
				result.Second.Kind = FaultTreeModel.ObjectType.RBDNODE;
				result.Second.Index = endNodeIndex;
			}
			endNodeIndex++;
		}
		// Reached only when exactly one item lacks an outgoing connection. If none lacks one,
		// First stays set but Swapped remains false.
		if (found)
		{
			result.Swapped = true;
		}
		return result;
	}

	/// <summary>
	/// Paints the whole fault tree page into graphics, with width and height as the drawable area
	/// in screen units.
	/// </summary>
	public static void RenderDiagram(float width, float height, Graphics graphics)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// A pending fault-tree selection gets one layout, centred at the top. The flag is then
		// cleared so later repaints keep the user's view.
		if (StartupManager.isFaultTreeSelected)
		{
			DiagramRenderer.LayoutNodes(DiagramRenderer.RefreshKind.CentreTop);
			StartupManager.isFaultTreeSelected = false;
		}
		SolidBrush backgroundBrush = new SolidBrush(Color.White);
		// The background is filled before the root check, so a project without a root still shows
		// a cleared area. When printing, the page is left as it is.
		if (!DiagramRenderer.isPrinting)
		{
			graphics.FillRectangle(backgroundBrush, 0f, 0f, width, height);
		}
		if (model.RootGateIndex == -1)
		{
			return;
		}
		// Element sizes are refreshed before any drawing uses them. Symbols come before labels,
		// and the selection, drag rectangle and scroll bars come last, so those on-screen overlays
		// paint on top.
		DiagramRenderer.RefreshElementSizes();
		DiagramRenderer.DrawSelectedNeighborhood(graphics, width, height);
		DiagramRenderer.DrawLabelsFaultTree(width, height, graphics);
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.DrawSelectionFaultTree(graphics);
		}
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.DrawDragRectangle(graphics);
		}
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.UpdateScrollBarsFaultTree();
		}
	}

	/// <summary>
	/// Builds a tree from the gate graph in three passes. The first finds each gate's owner and
	/// depth, the second works out subtree widths bottom-up, and the third places children
	/// top-down. It can then fit or centre the view, and it recounts the references per gate.
	/// </summary>
	public static void LayoutNodes(DiagramRenderer.RefreshKind refreshKind)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		if (model.RootGateIndex == -1)
		{
			return;
		}
		// Both arrays are indexed by gate index and are local to this call; only Weight,
		// Parameters, Order and Depth persist.
		int[] depths = new int[model.GateCount()];
		double[] subtreeWidths = new double[model.GateCount()];
		// Weight here means "index of the owning parent gate", with -1 marking a gate not yet
		// reached.
		for (int i = 0; i < model.GateCount(); i++)
		{
			LogicGate gate = model.GetGate(i);
			gate.Weight = -1;
			depths[i] = 0;
		}
		LogicGate root = model.GetGate(model.RootGateIndex);
		// The root is marked reached with Weight 0 at depth 0. It is not <= -1, so no entry can
		// ever take it as a child.
		root.Weight = 0;
		depths[model.RootGateIndex] = 0;
		bool changed = false;
		int maxDepth = 0;
		int j = 0;
		// Sweeps over all gates until one sweep makes no change. Each gate is assigned at most
		// once, so the loop ends after at most GateCount + 1 sweeps.
		for (;;)
		{
			while (j < model.GateCount())
			{
				LogicGate parent = model.GetGate(j);
				if (parent.Weight != -1)
				{
					for (int k = 0; k < parent.GetEntryCount(); k++)
					{
						GateNode entry = parent.GetEntry(k);
						if (entry.Kind == LogicGate.EntryKind.Gate)
						{
							LogicGate child = model.GetGate(entry.Index);
							// The first reached parent in sweep order takes ownership. A gate
							// shared by several parents is owned by only one, and the others show
							// it as a reference. Gates that fail the activity or print-repeat
							// condition stay at -1 and get no layout.
							if (child.Weight <= -1 && (model.MergeOnImport || !child.IsActive) && (!DiagramRenderer.isPrinting || DiagramRenderer.AutoFit || !StartupSettings.Settings.diagramReportNoFTRepeat || child.Limit == -1))
							{
								child.Weight = j;
								// Depth is exactly the owner's depth plus one, which the top-down
								// placement pass relies on.
								depths[entry.Index] = depths[j] + 1;
								if (depths[entry.Index] > maxDepth)
								{
									maxDepth = depths[entry.Index];
								}
								changed = true;
							}
						}
					}
				}
				j++;
			}
			// A sweep with no new assignment means every reachable, eligible gate has been placed
			// in the tree.
			if (!changed)
			{
				break;
			}
			changed = false;
			j = 0;
		}
		changed = false;
		for (int l = 0; l < model.GateCount(); l++)
		{
			subtreeWidths[l] = 0.0;
		}
		int m = 0;
		// Computes widths bottom-up by repeated sweeps. A gate is finished only once every child
		// it owns has a non-zero width, so leaves settle first and their parents settle in later
		// sweeps.
		for (;;)
		{
			while (m < model.GateCount())
			{
				LogicGate gate = model.GetGate(m);
				if (gate.Weight != -1 && subtreeWidths[m] == 0.0)
				{
					double total = 0.0;
					bool incomplete = false;
					for (int n = 0; n < gate.GetEntryCount(); n++)
					{
						GateNode entry = gate.GetEntry(n);
						if (entry.Kind == LogicGate.EntryKind.Gate)
						{
							LogicGate child = model.GetGate(entry.Index);
							// The child is owned by this gate, so its whole subtree width is
							// reserved.
							if (child.Weight == m)
							{
								// This child's width is not known yet, so the gate is retried in a
								// later sweep.
								if (subtreeWidths[entry.Index] == 0.0)
								{
									incomplete = true;
									break;
								}
								total += subtreeWidths[entry.Index];
								// With DockLocked, a labelled child needs room for its box to the
								// right of centre. For BoxWidth 120, offsets 0 and child width
								// 100, the extra is 50 + 120 - 50 = 120.
								if (model.DockLocked && child.TextFormat.FontFamily.Length > 0 && child.Weight == m)
								{
									double extra = 50.0 + child.TextFormat.BoxWidth + child.TextFormat.OffsetX + child.TextFormat.OffsetY - 0.5 * subtreeWidths[entry.Index];
									if (extra > 0.0)
									{
										total += extra;
									}
								}
							}
							else
							{
								// A gate entry not owned here is drawn as a single 100-unit
								// reference slot.
								total += 100.0;
								if (model.DockLocked && child.TextFormat.FontFamily.Length > 0 && child.Weight == m)
								{
									total = total + child.TextFormat.BoxWidth + child.TextFormat.OffsetX + child.TextFormat.OffsetY;
								}
							}
						}
					}
					if (!incomplete)
					{
						// Each primary event takes a fixed 100-unit slot. For example, one owned
						// child of width 300 plus two events gives 500.
						for (int eventEntryIndex = 0; eventEntryIndex < gate.GetEntryCount(); eventEntryIndex++)
						{
							GateNode eventEntry = gate.GetEntry(eventEntryIndex);
							if (eventEntry.Kind == LogicGate.EntryKind.PrimaryEvent)
							{
								total += 100.0;
							}
						}
						// A gate with no entries still gets 100 so it does not stay at 0 and block
						// its parent forever.
						if (total == 0.0)
						{
							total = 100.0;
						}
						subtreeWidths[m] = total;
						changed = true;
					}
				}
				m++;
			}
			if (!changed)
			{
				break;
			}
			changed = false;
			m = 0;
		}
		// Places gates from the root down, level by level. Each owner is positioned before its
		// children read its X and Y.
		root.Parameters.X = 0.0;
		root.Parameters.Y = 0.0;
		for (int depth = 0; depth <= maxDepth; depth++)
		{
			for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
			{
				LogicGate gate = model.GetGate(gateIndex);
				if (gate.Weight != -1 && depths[gateIndex] == depth)
				{
					double offset = 0.0;
					for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
					{
						GateNode entry = gate.GetEntry(entryIndex);
						Point2D shift = new Point2D();
						// Takes Parameters from the last input whose Source equals RootGateIndex
						// as a per-entry nudge; with no such input the new Point2D is used.
						for (int inputIndex = 0; inputIndex < entry.GetInputCount(); inputIndex++)
						{
							GateInput input = entry.GetInput(inputIndex);
							if (input.Source == model.RootGateIndex)
							{
								shift.CopyFrom(input.Parameters);
							}
						}
						if (entry.Kind != LogicGate.EntryKind.PrimaryEvent)
						{
							LogicGate child = model.GetGate(entry.Index);
							if (child.Weight == gateIndex)
							{
								// Centres the child in its slot, relative to the parent's centre.
								// For a parent of width 500 at X 0, a first child of width 300
								// gets 150 - 250 = -100, and the offset moves to 300.
								child.Parameters.X = offset + subtreeWidths[entry.Index] * 0.5 - subtreeWidths[gateIndex] * 0.5 + gate.Parameters.X + shift.X;
								child.Parameters.Y = gate.Parameters.Y + 160.0 + shift.Y;
								entry.Parameters.X = child.Parameters.X;
								entry.Parameters.Y = child.Parameters.Y;
								offset += subtreeWidths[entry.Index];
								if (model.DockLocked && child.TextFormat.FontFamily.Length > 0 && child.Weight == gateIndex)
								{
									double extra = 50.0 + child.TextFormat.BoxWidth + child.TextFormat.OffsetX + child.TextFormat.OffsetY - 0.5 * subtreeWidths[entry.Index];
									if (extra > 0.0)
									{
										offset += extra;
									}
								}
							}
							else
							{
								// For a reference, only the entry's position is set. The gate's
								// own Parameters remain those given by its owner.
								entry.Parameters.X = offset + 50.0 - subtreeWidths[gateIndex] * 0.5 + gate.Parameters.X + shift.X;
								entry.Parameters.Y = gate.Parameters.Y + 160.0 + shift.Y;
								offset += 100.0;
								if (model.DockLocked && child.TextFormat.FontFamily.Length > 0 && child.Weight == gateIndex)
								{
									offset = offset + child.TextFormat.BoxWidth + child.TextFormat.OffsetX + child.TextFormat.OffsetY;
								}
							}
						}
						else
						{
							// Continuing the example, an event after that child sits at 300 + 50 -
							// 250 = 100. Each row is 160 units below its parent.
							entry.Parameters.X = offset + 50.0 - subtreeWidths[gateIndex] * 0.5 + gate.Parameters.X + shift.X;
							entry.Parameters.Y = gate.Parameters.Y + 160.0 + shift.Y;
							offset += 100.0;
						}
					}
				}
			}
		}
		// KeepView leaves Scale and Layout untouched. The other kinds reposition the view around
		// the new bounds.
		if (refreshKind != DiagramRenderer.RefreshKind.KeepView)
		{
			BoundsD viewBounds = DiagramRenderer.GetViewBounds();
			BoundsD diagramBounds = DiagramRenderer.GetDiagramBounds(false);
			if (refreshKind == DiagramRenderer.RefreshKind.FitAndCentre && diagramBounds.Right != 0.0 && diagramBounds.Bottom != 0.0)
			{
				// Uses the tighter of the two axis ratios with a 5% margin. A view of 1000 against
				// a diagram extent of 2000, with a vertical ratio of 0.8, gives 0.5 × 0.95 =
				// 0.475.
				double ratioX = viewBounds.Right / diagramBounds.Right;
				double ratioY = viewBounds.Bottom / diagramBounds.Bottom;
				double ratio = ratioX;
				if (ratioX > ratioY)
				{
					ratio = ratioY;
				}
				ratio *= 0.95;
				// The view only zooms out, by dividing Scale, when the diagram does not fit. View
				// bounds are re-read because they depend on Scale.
				if (ratio < 1.0 && ratio != 0.0)
				{
					model.Scale /= ratio;
					viewBounds = DiagramRenderer.GetViewBounds();
				}
			}
			// This centres the diagram horizontally. CentreTop aligns it 10 units below the top,
			// while Centre and FitAndCentre also centre it vertically.
			model.Layout.X = diagramBounds.Left - 0.5 * (viewBounds.Right - diagramBounds.Right);
			if (refreshKind == DiagramRenderer.RefreshKind.CentreTop)
			{
				model.Layout.Y = diagramBounds.Top - 10.0;
			}
			else if (refreshKind == DiagramRenderer.RefreshKind.Centre || refreshKind == DiagramRenderer.RefreshKind.FitAndCentre)
			{
				model.Layout.Y = diagramBounds.Top - 0.5 * (viewBounds.Bottom - diagramBounds.Bottom);
			}
		}
		// Order counts every gate entry that points at a gate. Depth counts only entries from
		// reached parents. DrawSelectedNeighborhood reads these counts as "referenced" and
		// "repeated".
		for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
		{
			LogicGate gate = model.GetGate(gateIndex);
			gate.Order = 0;
			gate.Depth = 0;
		}
		for (int gateIndex = 0; gateIndex < model.GateCount(); gateIndex++)
		{
			LogicGate gate = model.GetGate(gateIndex);
			for (int entryIndex = 0; entryIndex < gate.GetEntryCount(); entryIndex++)
			{
				GateNode entry = gate.GetEntry(entryIndex);
				if (entry.Kind == LogicGate.EntryKind.Gate)
				{
					LogicGate child = model.GetGate(entry.Index);
					child.Order++;
					if (gate.Weight != -1)
					{
						child.Depth++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Draws every gate and primary event symbol at the positions LayoutNodes left in each entry's
	/// Parameters, then draws their labels in a second pass. Only parents reached in the layout
	/// (Weight != -1) have their entries drawn.
	/// </summary>
	public static void DrawSelectedNeighborhood(Graphics graphics, float width, float height)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// A root index outside the gate list means nothing can be drawn.
		if (model.RootGateIndex < 0)
		{
			return;
		}
		if (model.RootGateIndex >= model.GateCount())
		{
			return;
		}
		if (model.ExportComments && !DiagramRenderer.isPrinting)
		{
			DiagramRenderer.DrawGridFaultTree(width, height, graphics);
		}
		LogicGate root = model.GetGate(model.RootGateIndex);
		bool rootSelected = false;
		if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE && DiagramRenderer.SelectedIndex == model.RootGateIndex && !DiagramRenderer.isPrinting)
		{
			rootSelected = true;
		}
		bool isReferenced = false;
		// Mode On always marks the root as referenced. Automatic marks it only if some gate has an
		// entry pointing at it; any other mode leaves it unmarked.
		if (root.Mode == LogicGate.ModeSetting.On)
		{
			isReferenced = true;
		}
		Point2D position = new Point2D(root.Parameters.X, root.Parameters.Y);
		if (root.Mode == LogicGate.ModeSetting.Automatic)
		{
			for (int i = 0; i < model.GateCount() && !isReferenced; i++)
			{
				LogicGate gate = model.GetGate(i);
				for (int j = 0; j < gate.GetEntryCount() && !isReferenced; j++)
				{
					GateNode entry = gate.GetEntry(j);
					if (entry.Kind == LogicGate.EntryKind.Gate && entry.Index == model.RootGateIndex)
					{
						isReferenced = true;
					}
				}
			}
		}
		// The root has no entry, so null is passed, and it is drawn from its own Parameters.
		DiagramRenderer.DrawElement(graphics, root, model.RootGateIndex, root.Logic, position, rootSelected, false, isReferenced, false, root.ParentIndex, false, width, height, null);
		bool rootReferenced = isReferenced;
		for (int parentIndex = 0; parentIndex < model.GateCount(); parentIndex++)
		{
			LogicGate parent = model.GetGate(parentIndex);
			if (parent.Weight != -1)
			{
				for (int entryIndex = 0; entryIndex < parent.GetEntryCount(); entryIndex++)
				{
					GateNode entry = parent.GetEntry(entryIndex);
					int childIndex = -1;
					if (entry.Kind == LogicGate.EntryKind.Gate)
					{
						childIndex = entry.Index;
					}
					if (childIndex != -1)
					{
						LogicGate child = model.GetGate(childIndex);
						LogicGate.LogicType logic = child.Logic;
						// A child drawn under a parent that does not own it is shown as a transfer
						// symbol, because its subtree is drawn under its owner.
						if (child.Weight != parentIndex)
						{
							logic = LogicGate.LogicType.Transfer;
						}
						bool isRepeated = false;
						// Depth above 1 means more than one reached parent lists this gate, so it
						// appears more than once.
						if (child.Depth > 1)
						{
							isRepeated = true;
						}
						position.CopyFrom(entry.Parameters);
						bool childSelected;
						// One gate can appear under several parents, so selection also requires
						// HoverIndex to match this parent.
						if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.GATE && DiagramRenderer.SelectedIndex == childIndex && DiagramRenderer.HoverIndex == parentIndex && !DiagramRenderer.isPrinting)
						{
							childSelected = true;
						}
						else
						{
							childSelected = false;
						}
						bool childHighlighted = false;
						int itemIndex = 0;
						// The highlight list matches on kind, index (SortOrder) and parent, so
						// only this occurrence is highlighted.
						while (itemIndex < DiagramRenderer.GetItemCount())
						{
							ObjectTypeInfo item = DiagramRenderer.GetItem(itemIndex);
							if (item.ObjectKind == FaultTreeModel.ObjectType.GATE && item.SortOrder == childIndex && item.ParentId == parentIndex)
							{
								childHighlighted = true;
							}
							itemIndex++;
						}
						if (child.Mode == LogicGate.ModeSetting.On)
						{
							isReferenced = true;
						}
						else
						{
							isReferenced = false;
						}
						// In Automatic mode, only the owned occurrence is marked as referenced,
						// and only when more than one entry points at the gate.
						if (child.Weight == parentIndex && child.Mode == LogicGate.ModeSetting.Automatic && child.Order > 1)
						{
							isReferenced = true;
						}
						DiagramRenderer.DrawElement(graphics, child, childIndex, logic, position, childSelected, childHighlighted, isReferenced, child.IsActive, child.ParentIndex, isRepeated, width, height, entry);
					}
				}
				// Primary events of this parent are drawn after its gate children.
				for (int eventEntryIndex = 0; eventEntryIndex < parent.GetEntryCount(); eventEntryIndex++)
				{
					GateNode eventEntry = parent.GetEntry(eventEntryIndex);
					int eventIndex = -1;
					if (eventEntry.Kind == LogicGate.EntryKind.PrimaryEvent)
					{
						eventIndex = eventEntry.Index;
					}
					if (eventIndex != -1)
					{
						EventData primaryEvent = model.GetPrimaryEvent(eventIndex);
						position.CopyFrom(eventEntry.Parameters);
						bool eventSelected;
						if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.PRIMARYEVENT && DiagramRenderer.SelectedIndex == eventIndex && DiagramRenderer.HoverIndex == parentIndex && !DiagramRenderer.isPrinting)
						{
							eventSelected = true;
						}
						else
						{
							eventSelected = false;
						}
						bool eventHighlighted = false;
						for (int itemIndex = 0; itemIndex < DiagramRenderer.GetItemCount(); itemIndex++)
						{
							ObjectTypeInfo item = DiagramRenderer.GetItem(itemIndex);
							if (item.ObjectKind == FaultTreeModel.ObjectType.PRIMARYEVENT && item.SortOrder == eventIndex && item.ParentId == parentIndex)
							{
								eventHighlighted = true;
							}
						}
						DiagramRenderer.DrawEventSymbol(graphics, primaryEvent, eventIndex, primaryEvent.EventKind, position, eventSelected, eventHighlighted, width, height);
					}
				}
				DiagramRenderer.DrawConnectorLines(graphics, parentIndex);
			}
		}
		// Labels are drawn in a second walk that mirrors the first, after all symbols, so no
		// symbol is painted over a label.
		DiagramRenderer.DrawGateLabel(graphics, root, model.RootGateIndex, -1, root.Parameters, rootReferenced, width, height, null);
		for (int parentIndex = 0; parentIndex < model.GateCount(); parentIndex++)
		{
			LogicGate parent = model.GetGate(parentIndex);
			if (parent.Weight != -1)
			{
				for (int entryIndex = 0; entryIndex < parent.GetEntryCount(); entryIndex++)
				{
					GateNode entry = parent.GetEntry(entryIndex);
					int childIndex = -1;
					if (entry.Kind == LogicGate.EntryKind.Gate)
					{
						childIndex = entry.Index;
					}
					if (childIndex != -1)
					{
						LogicGate child = model.GetGate(childIndex);
						position.CopyFrom(entry.Parameters);
						if (child.Mode == LogicGate.ModeSetting.On)
						{
							isReferenced = true;
						}
						else
						{
							isReferenced = false;
						}
						if (child.Weight == parentIndex && child.Mode == LogicGate.ModeSetting.Automatic && child.Order > 1)
						{
							isReferenced = true;
						}
						DiagramRenderer.DrawGateLabel(graphics, child, childIndex, parentIndex, position, isReferenced, width, height, entry);
					}
				}
				for (int eventEntryIndex = 0; eventEntryIndex < parent.GetEntryCount(); eventEntryIndex++)
				{
					GateNode eventEntry = parent.GetEntry(eventEntryIndex);
					int eventIndex = -1;
					if (eventEntry.Kind == LogicGate.EntryKind.PrimaryEvent)
					{
						eventIndex = eventEntry.Index;
					}
					if (eventIndex != -1)
					{
						EventData primaryEvent = model.GetPrimaryEvent(eventIndex);
						position.CopyFrom(eventEntry.Parameters);
						DiagramRenderer.DrawPrimaryEventLabel(graphics, primaryEvent, eventIndex, parentIndex, position, width, height);
					}
				}
				DiagramRenderer.DrawConnectorLines(graphics, parentIndex);
			}
		}
	}

	/// <summary>
	/// Draws the free labels, bitmaps and note or hyperlink symbols whose Index equals
	/// RootGateIndex. Labels attached to other gates are skipped.
	/// </summary>
	public static void DrawLabelsFaultTree(float width, float height, Graphics graphics)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// Font sizes are divided by Scale so text shrinks with the diagram. When printing, they
		// are also multiplied by the screen DPI.
		float fontScale = 1f / (float)model.Scale;
		if (DiagramRenderer.isPrinting)
		{
			fontScale *= ReportDatabaseBuilder.screenDpiX;
		}
		Font defaultFont = new Font(model.ThirdLabel, model.ThirdWeight * fontScale, (FontStyle)model.ThirdMin);
		bool hideText = false;
		// Beyond MaxZoom, text is not drawn and only the boxes remain. When printing, the limit is
		// scaled by the printer's DpiX.
		if (!DiagramRenderer.isPrinting && DiagramRenderer.GetZoomFaultTree() > DiagramRenderer.MaxZoom)
		{
			hideText = true;
		}
		else if (DiagramRenderer.isPrinting && DiagramRenderer.GetZoomFaultTree() > DiagramRenderer.MaxZoom * graphics.DpiX)
		{
			hideText = true;
		}
		// Printing multiplies the outline width by LastChildIndex.
		int lineWidth = model.HeaderHeight;
		if (DiagramRenderer.isPrinting)
		{
			lineWidth = model.LastChildIndex * lineWidth;
		}
		for (int i = 0; i < model.FtLabelCount(); i++)
		{
			Annotation3 annotation = model.GetFtLabel(i);
			// Labels fully outside the drawable area are skipped before any brush or font is made.
			if (!DiagramRenderer.IsRegionOffscreen(model, FaultTreeModel.ObjectType.FTLABEL, annotation.Style, annotation.Width, annotation.Height, width, height))
			{
				bool isSelected = false;
				if (DiagramRenderer.selectedObjectType == FaultTreeModel.ObjectType.FTLABEL && DiagramRenderer.SelectedIndex == i && !DiagramRenderer.isPrinting)
				{
					isSelected = true;
				}
				if (annotation.Index == model.RootGateIndex && annotation.Kind == Annotation3.AnnotationKind.Text)
				{
					// Text labels are drawn here unless they are pinned to an existing library
					// bitmap (ZOrder != -1), which is handled below.
					if (!annotation.Pinned || annotation.ZOrder == -1)
					{
						Pen borderPen;
						if (!isSelected)
						{
							borderPen = DiagramRenderer.CreatePen(Color.Black, lineWidth);
						}
						else
						{
							borderPen = DiagramRenderer.CreatePen(Color.White, lineWidth);
						}
						// A dashed border and a light grey fill mark labels of the clipboard's
						// first target while a startup is pending.
						if (!DiagramRenderer.isPrinting && StartupManager.hasPendingStartup && annotation.ItemType != FaultTreeModel.ItemKind.Empty && model == StartupManager.clipboard.GetFirstTarget())
						{
							borderPen.DashStyle = DashStyle.Dash;
						}
						// Fill precedence: red when selected, then white for monochrome printing,
						// then the pending grey, then the label's own colour, then the model
						// default.
						SolidBrush fillBrush;
						if (isSelected)
						{
							fillBrush = new SolidBrush(Color.Red);
						}
						else if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
						{
							fillBrush = new SolidBrush(Color.White);
						}
						else if (!DiagramRenderer.isPrinting && StartupManager.hasPendingStartup && annotation.ItemType != FaultTreeModel.ItemKind.Empty && model == StartupManager.clipboard.GetFirstTarget())
						{
							fillBrush = new SolidBrush(Color.LightGray);
						}
						else if (annotation.ParentId != -1)
						{
							fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(annotation.ParentId));
						}
						else
						{
							fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.VisibleCount));
						}
						PointF2D screenPoint = DiagramRenderer.WorldToScreen(annotation.Style);
						float boxWidth = DiagramRenderer.WorldLengthToScreen(annotation.Width);
						float boxHeight = DiagramRenderer.WorldLengthToScreen(annotation.Height);
						graphics.FillRectangle(fillBrush, screenPoint.X, screenPoint.Y, boxWidth, boxHeight);
						// The fill is always painted; the outline appears only when Visible is
						// set.
						if (annotation.Visible)
						{
							graphics.DrawRectangle(borderPen, screenPoint.X, screenPoint.Y, boxWidth, boxHeight);
						}
						// With text hidden, the box has already been painted, so only the text is
						// skipped.
						if (hideText)
						{
							continue;
						}
						SolidBrush textBrush;
						if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
						{
							textBrush = new SolidBrush(Color.Black);
						}
						else if (!isSelected && annotation.Target.Length == 0)
						{
							textBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.ThirdMax));
						}
						else if (!isSelected && annotation.Target.Length > 0)
						{
							textBrush = new SolidBrush(ValueConverter.ColorFromArgb(annotation.Color));
						}
						else
						{
							textBrush = new SolidBrush(Color.White);
						}
						RectangleF textBounds = new RectangleF(screenPoint.X, screenPoint.Y, boxWidth, boxHeight);
						StringFormat stringFormat = new StringFormat();
						stringFormat.Alignment = annotation.Alignment;
						stringFormat.LineAlignment = StringAlignment.Near;
						stringFormat.Trimming = StringTrimming.None;
						Font labelFont;
						// An empty Target uses the model's default font; otherwise Target names
						// the label's own font family.
						if (annotation.Target.Length == 0)
						{
							labelFont = defaultFont;
						}
						else
						{
							labelFont = new Font(annotation.Target, annotation.FontSize * fontScale, (FontStyle)annotation.LineWidth);
						}
						string text = annotation.Content;
						// A pinned label without a bitmap shows a translated placeholder instead
						// of its content, as does a label with empty content.
						if (annotation.Pinned)
						{
							text = Translator.Translate("<Bitmap>");
						}
						else if (annotation.Content.Length == 0)
						{
							text = Translator.Translate("<Label>");
						}
						// The font is fitted to the box before drawing, so long text shrinks
						// instead of spilling out.
						Font fittedFont = TextFitter.FitFontToRectangle(graphics, labelFont, textBounds, stringFormat, text, 1f);
						TextFitter.DrawFittedText(graphics, text, fittedFont, textBrush, textBounds, stringFormat);
						continue;
					}
				}
				// Pinned text labels with a bitmap index draw that library bitmap scaled to the
				// label's box.
				if (annotation.Index == model.RootGateIndex && annotation.Kind == Annotation3.AnnotationKind.Text && annotation.Pinned && annotation.ZOrder != -1)
				{
					PointF2D imagePoint = DiagramRenderer.WorldToScreen(annotation.Style);
					float imageWidth = DiagramRenderer.WorldLengthToScreen(annotation.Width);
					float imageHeight = DiagramRenderer.WorldLengthToScreen(annotation.Height);
					ImageItem image = model.GetLibraryBitmap(annotation.ZOrder);
					image.Draw(graphics, imagePoint.X, imagePoint.Y, imageWidth, imageHeight, defaultFont);
				}
				else if (annotation.Index == model.RootGateIndex)
				{
					// Non-text labels become a 16-unit symbol: notes get a note icon, and every
					// other kind gets a hyperlink icon.
					PointF2D symbolPoint = DiagramRenderer.WorldToScreen(annotation.Style);
					float symbolSize = DiagramRenderer.WorldLengthToScreen(16.0);
					// When printing, report settings can hide note symbols and hyperlink symbols
					// separately; on screen they are always shown.
					if ((!DiagramRenderer.isPrinting || StartupSettings.Settings.diagramReportShowNoteSymbols || annotation.Kind != Annotation3.AnnotationKind.Note) && (!DiagramRenderer.isPrinting || StartupSettings.Settings.diagramReportShowHyperlinkSymbols || annotation.Kind != Annotation3.AnnotationKind.Hyperlink))
					{
						if (annotation.Kind == Annotation3.AnnotationKind.Note)
						{
							DiagramRenderer.DrawNote(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, isSelected);
						}
						else
						{
							DiagramRenderer.DrawHyperlink(graphics, symbolPoint.X, symbolPoint.Y, symbolSize, isSelected);
						}
						// The label that the current drag started on shows its text in a pop-up 18
						// pixels to the right of its symbol.
						if (DiagramRenderer.dragStartHit.Kind == FaultTreeModel.ObjectType.FTLABEL && DiagramRenderer.dragStartHit.Index == i)
						{
							string popUpText = annotation.Content;
							bool isHyperlink = false;
							if (annotation.Kind == Annotation3.AnnotationKind.Hyperlink)
							{
								isHyperlink = true;
							}
							if (annotation.Content.Length == 0 && annotation.Kind == Annotation3.AnnotationKind.Note)
							{
								popUpText = Translator.Translate("<Note>");
							}
							else if (annotation.Content.Length == 0 && annotation.Kind == Annotation3.AnnotationKind.Hyperlink)
							{
								popUpText = Translator.Translate("<Hyperlink>");
							}
							DiagramRenderer.DrawPopUpNote(width, height, graphics, popUpText, symbolPoint.X + 18f, symbolPoint.Y, isHyperlink);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Draws a gate's text box next to its symbol, with the same pen, fill, font and fitting rules
	/// used for free labels.
	/// </summary>
	public static void DrawNodeBox(float width, float height, Graphics graphics, TextStyle textStyle, bool isSelected, Point2D position)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		float fontScale = 1f / (float)model.Scale;
		if (DiagramRenderer.isPrinting)
		{
			fontScale *= ReportDatabaseBuilder.screenDpiX;
		}
		Font defaultFont = new Font(model.ThirdLabel, model.ThirdWeight * fontScale, (FontStyle)model.ThirdMin);
		bool hideText = false;
		if (!DiagramRenderer.isPrinting && DiagramRenderer.GetZoomFaultTree() > DiagramRenderer.MaxZoom)
		{
			hideText = true;
		}
		else if (DiagramRenderer.isPrinting && DiagramRenderer.GetZoomFaultTree() > DiagramRenderer.MaxZoom * graphics.DpiX)
		{
			hideText = true;
		}
		int lineWidth = model.HeaderHeight;
		if (DiagramRenderer.isPrinting)
		{
			lineWidth = model.LastChildIndex * lineWidth;
		}
		Pen borderPen;
		if (!isSelected)
		{
			borderPen = DiagramRenderer.CreatePen(Color.Black, lineWidth);
		}
		else
		{
			borderPen = DiagramRenderer.CreatePen(Color.White, lineWidth);
		}
		SolidBrush fillBrush;
		if (isSelected)
		{
			fillBrush = new SolidBrush(Color.Red);
		}
		else if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
		{
			fillBrush = new SolidBrush(Color.White);
		}
		else if (textStyle.Index != -1)
		{
			fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(textStyle.Index));
		}
		else
		{
			fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.VisibleCount));
		}
		Point2D boxPosition = new Point2D();
		boxPosition.CopyFrom(position);
		// The box starts 50 + OffsetX right of the gate's centre, the same amount LayoutNodes
		// reserves for a labelled child under DockLocked.
		boxPosition.X = boxPosition.X + 50.0 + textStyle.OffsetX;
		PointF2D screenPoint = DiagramRenderer.WorldToScreen(boxPosition);
		float boxWidth = DiagramRenderer.WorldLengthToScreen(textStyle.BoxWidth);
		float boxHeight = DiagramRenderer.WorldLengthToScreen(textStyle.BoxHeight);
		graphics.FillRectangle(fillBrush, screenPoint.X, screenPoint.Y, boxWidth, boxHeight);
		// The fill is always painted, and the outline only when IsVisible is set.
		if (textStyle.IsVisible)
		{
			graphics.DrawRectangle(borderPen, screenPoint.X, screenPoint.Y, boxWidth, boxHeight);
		}
		// Past the zoom limit, only the coloured box is drawn.
		if (hideText)
		{
			return;
		}
		SolidBrush textBrush;
		if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
		{
			textBrush = new SolidBrush(Color.Black);
		}
		else if (!isSelected && textStyle.Format.Length == 0)
		{
			textBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.ThirdMax));
		}
		else if (!isSelected && textStyle.Format.Length > 0)
		{
			textBrush = new SolidBrush(ValueConverter.ColorFromArgb(textStyle.ArgbColor));
		}
		else
		{
			textBrush = new SolidBrush(Color.White);
		}
		RectangleF textBounds = new RectangleF(screenPoint.X, screenPoint.Y, boxWidth, boxHeight);
		StringFormat stringFormat = new StringFormat();
		stringFormat.Alignment = textStyle.Alignment;
		stringFormat.LineAlignment = StringAlignment.Near;
		stringFormat.Trimming = StringTrimming.None;
		Font labelFont;
		if (textStyle.Format.Length == 0)
		{
			labelFont = defaultFont;
		}
		else
		{
			labelFont = new Font(textStyle.Format, textStyle.FontSize * fontScale, (FontStyle)textStyle.FontStyle);
		}
		// FontFamily holds the text to display. When it is empty, the translated label placeholder
		// is shown.
		string text = textStyle.FontFamily;
		if (textStyle.FontFamily.Length == 0)
		{
			text = Translator.Translate("<Label>");
		}
		Font fittedFont = TextFitter.FitFontToRectangle(graphics, labelFont, textBounds, stringFormat, text, 1f);
		TextFitter.DrawFittedText(graphics, text, fittedFont, textBrush, textBounds, stringFormat);
	}
}
