/*
 * Paints the reliability block diagram onto a GDI+ Graphics, either on screen or into a printed
 * report, depending on the static isPrinting flag. PaintDiagram clears the background and then
 * draws in a fixed back-to-front order. That order is connections, ordinary blocks, repeat blocks,
 * nodes, notes, then hover pop-ups, and on screen only the selection, rubber band and drag
 * overlays. Only items whose parent index equals the model's RootBlockIndex are drawn, so the
 * canvas shows the contents of one opened block. Diagram coordinates go through ToScreenPoint and
 * ToScreenLength, and font sizes are divided by the root block's Factor. All state lives in static
 * fields shared across the partial class; CurrentTarget, set elsewhere, decides which item gets a
 * pop-up.
 */
using ReliabilityWorkbench;
using Reporting;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

internal partial class DiagramRenderer
{
	private static DiagramRenderer.CursorMode cursorMode;

	private static Cursor addBlockCursor;

	private static Cursor addNodeCursor;

	private static Cursor addHVConnectionCursor;

	private static Cursor addDiagonalConnectionCursor;

	private static Cursor addGateCursor;

	private static Cursor addPrimaryEventCursor;

	private static Cursor addTextLabelCursor;

	private static Cursor addNoteLabelCursor;

	private static Cursor addHyperlinkLabelCursor;

	private static Cursor addStateCursor;

	private static Cursor addTransitionCursor;

	private static Cursor addTransitionBCCursor;

	private static Cursor addTransitionBACursor;

	private static Bitmap anchorImage;

	private static Bitmap noteBitmap;

	private static Bitmap hyperlinkBitmap;

	private static Bitmap ccfSymbolBitmap;

	private static Bitmap noteSelectedBitmap;

	private static Bitmap hyperlinkSelectedBitmap;

	private static Bitmap ccfSymbolSelectedBitmap;

	public static mainForm ParentForm;

	public static PictureBox Canvas;

	private static ScrollBar horizontalScrollBar;

	private static ScrollBar verticalScrollBar;

	private static bool IsRefreshPending;

	public static ObjectSlot DragItem;

	private static bool isSelecting;

	private static Point2D lastPoint;

	private static Point2D selectionEnd;

	public static double originX;

	public static double originY;

	private static bool HandlesVisible;

	private static PointF2D[] ResizeHandles;

	private static ObjectSlot pendingTarget;

	private static bool HasPivotHandle;

	private static PointF2D PivotHandle;

	private static DiagramRenderer.DragMode dragMode;

	private static BoundsD connectorPath;

	private static Point2D dragAnchor;

	private static Point2D dragOffset;

	/// <summary>
	/// Item under the pointer; its Kind and Index (and Column for the group field) select which
	/// block or label PaintBlockLabels and PaintNotes give a pop-up note.
	/// </summary>
	private static ObjectSlot CurrentTarget;

	private static bool IsDragInProgress;

	public static FaultTreeModel.ObjectType selectedObjectType;

	public static int SelectedIndex;

	public static int HoverIndex;

	public static double GateWidth;

	public static double GateHeight;

	public static double DefaultScaleX;

	public static double ArrowSize;

	public static double DefaultEventWidth;

	public static double DefaultEventHeight;

	public static double DefaultLabelWidth;

	public static double DefaultLabelHeight;

	private static bool IsInitialized;

	private static bool drawHandles;

	public static bool IsReadOnly;

	private static ObjectSlot focusTarget;

	private static PointF2D focusRect;

	private static DiagramRenderer.DragMode focusDragMode;

	private static BoundsD dragBounds;

	private static Point2D dragCurrentWorld;

	private static Point2D dragOffset2;

	private static PointF2D[] gridCells;

	private static ObjectSlot dragStartHit;

	private static ObjectSlot anchorTarget;

	private static PointF2D anchorRect;

	private static DiagramRenderer.DragMode anchorDragMode;

	private static BoundsD dragBounds2;

	private static Point2D dragPoint2;

	private static Point2D dragOffset3;

	private static bool autoCompressEnabled;

	private static bool isCompact;

	private static PointF2D[] dragPorts;

	private static ObjectSlot ActiveSelection;

	private static Point2D[] LargeCurvePoints;

	private static Point2D[] MediumCurvePoints;

	private static Point2D[] SmallCurvePoints;

	private static Point2D[] MiniCurvePoints;

	/// <summary>
	/// When true, the white background, selection highlighting, clipboard dashing and all overlays
	/// are skipped, and font scale is multiplied by ReportDatabaseBuilder.screenDpiX.
	/// </summary>
	public static bool isPrinting;

	/// <summary>
	/// When true, PaintBlocks draws no page-number captions above blocks even if the report setting
	/// asks for them.
	/// </summary>
	public static bool AutoFit;

	public static double LoopOffsetY;

	/// <summary>
	/// Threshold compared with GetScale(); above it (or above it times the device DpiX when
	/// printing) block and label text is skipped.
	/// </summary>
	public static double DefaultGridSize;

	public static double MinZoom;

	public static double MaxZoom;

	private static double CellWidth;

	private static double CellHeight;

	private static double headerHeight;

	public static int DragCount;

	public static FaultTreeModel.ObjectType SelectedObjectType;

	public static int FillColorIndex;

	public static double MinZoom2;

	public static double MaxZoom2;

	public static double GridStepX;

	public static double GridHeight;

	private static bool hasHandles;

	private static PointF2D[] handlePoints;

	private static ObjectSlot candidateTarget;

	private static bool hasSingleHandle;

	private static PointF2D badgeAnchor;

	private static DiagramRenderer.DragMode candidateDragMode;

	private static BoundsD dragBounds3;

	private static Point2D dragPoint;

	private static Point2D dragGrabOffset;

	public static int BorderColorIndex;

	private static ObjectSlot cachedTarget;

	public static void PaintDiagram(float width, float height, Graphics graphics)
	{
		// The project is fetched again on every paint, and each Paint* method below fetches it
		// again for itself.
		FaultTreeModel model = StartupManager.GetCurrentProject();
		SolidBrush solidBrush = new SolidBrush(Color.White);
		// Printed pages keep whatever background the report page already has; only the screen is
		// cleared to white.
		if (!DiagramRenderer.isPrinting)
		{
			graphics.FillRectangle(solidBrush, 0f, 0f, width, height);
		}
		// With RootBlockIndex at -1 there is no opened block, and the later
		// GetRbdBlock(model.RootBlockIndex) calls would receive -1, so painting stops after the
		// background.
		if (model.RootBlockIndex == -1)
		{
			return;
		}
		DiagramRenderer.UpdateSizesFromImages();
		// The grid is drawn only on screen and only when the model's ExportSelectedOnly flag is
		// set.
		if (model.ExportSelectedOnly && !DiagramRenderer.isPrinting)
		{
			DiagramRenderer.DrawGridRbd(width, height, graphics);
		}
		// Later calls paint over earlier ones, so connections sit under blocks and repeat blocks
		// sit over ordinary blocks.
		DiagramRenderer.DrawConnectionsRbd(graphics);
		DiagramRenderer.PaintBlocks(graphics, false, width, height);
		DiagramRenderer.PaintBlocks(graphics, true, width, height);
		DiagramRenderer.DrawNodes(graphics);
		DiagramRenderer.PaintNotes(width, height, graphics);
		// Pop-ups come after notes so a hovered block's text is not hidden by a note drawn later.
		DiagramRenderer.PaintBlockLabels(graphics, false, width, height);
		DiagramRenderer.PaintBlockLabels(graphics, true, width, height);
		// Each on-screen overlay is guarded separately; none of them, nor the scroll bar update,
		// runs while printing.
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.DrawSelectionRbd(graphics);
		}
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.DrawRubberBandRbd(graphics);
		}
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.DrawDragGuide(graphics);
		}
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.UpdateScrollBars();
		}
	}

	/// <summary>
	/// Draws either the ordinary blocks or, with repeatBlocks true, the repeat blocks. A repeat
	/// block takes position, size, selection, kind and parent from its SeriesItem, but name, fonts,
	/// colors and flags from the ComponentRecord at its ParentId.
	/// </summary>
	public static void PaintBlocks(Graphics graphics, bool repeatBlocks, float width, float height)
	{
		Point2D dividerPoint = new Point2D();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		ComponentRecord rootBlock = model.GetRbdBlock(model.RootBlockIndex);
		int count;
		if (!repeatBlocks)
		{
			count = model.RbdBlockCount();
		}
		else
		{
			count = model.RbdRepeatBlockCount();
		}
		// Font sizes shrink as the root block's Factor grows. For example, Factor 2 with
		// screenDpiX 1.25 when printing gives scale 0.625, so a 10 pt font becomes 6.25 pt.
		float scale = 1f / (float)rootBlock.Factor;
		if (DiagramRenderer.isPrinting)
		{
			scale *= ReportDatabaseBuilder.screenDpiX;
		}
		Font nameFont = new Font(model.EighthLabel, model.EighthWeight * scale, (FontStyle)model.EighthMin);
		Font descriptionFont = new Font(model.NinthLabel, model.NinthWeight * scale, (FontStyle)model.NinthMin);
		// When tooSmall, blocks get only a flat fill and outline; the gradient, all text, markers,
		// images and symbols are skipped.
		bool tooSmall = false;
		if (!DiagramRenderer.isPrinting && DiagramRenderer.GetScale() > DiagramRenderer.DefaultGridSize)
		{
			tooSmall = true;
		}
		else if (DiagramRenderer.isPrinting && (double)DiagramRenderer.GetScale() > DiagramRenderer.DefaultGridSize * (double)graphics.DpiX)
		{
			tooSmall = true;
		}
		for (int i = 0; i < count; i++)
		{
			// For repeat blocks this becomes ParentId, so the tooltip below a repeat block is that
			// of the block it repeats.
			int blockIndex = -1;
			ComponentRecord block;
			int parentIndex;
			double blockWidth;
			double blockHeight;
			bool selected;
			FaultTreeModel.ItemKind kind;
			Point2D position;
			if (!repeatBlocks)
			{
				block = model.GetRbdBlock(i);
				blockIndex = i;
				parentIndex = block.Depth;
				position = block.StartRange;
				blockWidth = block.Width;
				blockHeight = block.Height;
				selected = false;
				if (!DiagramRenderer.isPrinting)
				{
					// On screen the block's IsHidden flag acts as its selected state, which turns
					// the fill red and the text white.
					selected = block.IsHidden;
				}
				kind = block.Kind;
			}
			else
			{
				SeriesItem repeatBlock = model.GetRbdRepeatBlock(i);
				parentIndex = repeatBlock.SortOrder;
				position = repeatBlock.Options;
				blockWidth = repeatBlock.Width;
				blockHeight = repeatBlock.Height;
				selected = false;
				if (!DiagramRenderer.isPrinting)
				{
					selected = repeatBlock.IsEnabled;
				}
				kind = repeatBlock.State;
				block = model.GetRbdBlock(repeatBlock.ParentId);
				blockIndex = repeatBlock.ParentId;
			}
			// Blocks inside other blocks are skipped, so only children of the opened block appear.
			if (parentIndex == model.RootBlockIndex)
			{
				float screenWidth = DiagramRenderer.ToScreenLength(blockWidth);
				float screenHeight = DiagramRenderer.ToScreenLength(blockHeight);
				Pen pen;
				// Selected blocks use a white pen so the divider stays visible on the red fill.
				if (!selected)
				{
					pen = DiagramRenderer.CreatePen(Color.Black, 1f);
				}
				else
				{
					pen = DiagramRenderer.CreatePen(Color.White, 1f);
				}
				if (!DiagramRenderer.isPrinting)
				{
					// While a clipboard operation is pending, items from the source model with a
					// non-Empty kind get dashed outlines on screen.
					if (StartupManager.hasPendingStartup)
					{
						if (kind != FaultTreeModel.ItemKind.Empty)
						{
							if (model == StartupManager.clipboard.GetFirstTarget())
							{
								pen.DashStyle = DashStyle.Dash;
							}
						}
					}
				}
				// The red pen draws the right and bottom edges of a selected block; outlinePen
				// draws the icon cross.
				Pen selectedPen = DiagramRenderer.CreatePen(Color.Red, 1f);
				Pen outlinePen = DiagramRenderer.CreatePen(Color.Black, 1f);
				SolidBrush fillBrush;
				// Fill color priority runs as follows: white for monochrome print, red when
				// selected, then light gray for a pending clipboard source. After that comes the
				// block's own Stride color unless it is -1, and finally a model color chosen by
				// State (Parallel, Standby or other).
				if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
				{
					fillBrush = new SolidBrush(Color.White);
				}
				else if (selected)
				{
					fillBrush = new SolidBrush(Color.Red);
				}
				else if (!DiagramRenderer.isPrinting && StartupManager.hasPendingStartup && kind != FaultTreeModel.ItemKind.Empty && model == StartupManager.clipboard.GetFirstTarget())
				{
					fillBrush = new SolidBrush(Color.LightGray);
				}
				else if (block.Stride != -1)
				{
					fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(block.Stride));
				}
				else if (block.State == AnalysisState.EventState.Parallel)
				{
					fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.ModifiedCount));
				}
				else if (block.State == AnalysisState.EventState.Standby)
				{
					fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.ErrorCount));
				}
				else
				{
					fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.CheckedCount));
				}
				// The corner is the block's top-left in screen coordinates, and all the drawing
				// below is placed relative to it.
				PointF2D corner = DiagramRenderer.ToScreenPoint(position);
				RectangleF rectangle = new RectangleF(corner.X, corner.Y, screenWidth, screenHeight);
				LinearGradientBrush linearGradientBrush;
				// The gradient runs from white at the top-left to the fill color. Blocks with
				// Repeat other than -1 get no fill at all, because a library image is drawn over
				// them later.
				if ((!DiagramRenderer.isPrinting || StartupSettings.Settings.diagramReportColorDiagrams) && !tooSmall && block.Repeat == -1)
				{
					linearGradientBrush = new LinearGradientBrush(rectangle, Color.White, fillBrush.Color, LinearGradientMode.ForwardDiagonal);
					graphics.FillRectangle(linearGradientBrush, corner.X, corner.Y, screenWidth, screenHeight);
				}
				else if (block.Repeat == -1)
				{
					graphics.FillRectangle(fillBrush, corner.X, corner.Y, screenWidth, screenHeight);
				}
				// The box is drawn just above the block's top-right corner, iconSize by iconSize
				// and lifted by iconMargin. The two lines through its centre form a cross inside
				// it.
				if (block.IsVisible)
				{
					Pen iconPen = DiagramRenderer.CreatePen(Color.SteelBlue, 1f);
					if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
					{
						iconPen = outlinePen;
					}
					float iconSize = DiagramRenderer.ToScreenLength(10.0);
					float iconMargin = DiagramRenderer.ToScreenLength(2.0);
					graphics.DrawRectangle(iconPen, corner.X + screenWidth - iconSize, corner.Y - iconSize - iconMargin, iconSize, iconSize);
					graphics.DrawLine(outlinePen, corner.X + screenWidth - iconSize + iconMargin, corner.Y - iconSize / 2f - iconMargin, corner.X + screenWidth - iconMargin, corner.Y - iconSize / 2f - iconMargin);
					graphics.DrawLine(outlinePen, corner.X + screenWidth - iconSize / 2f, corner.Y - iconSize, corner.X + screenWidth - iconSize / 2f, corner.Y - 2f * iconMargin);
				}
				// The divider sits a quarter of the way down. For example, a block 40 units high
				// puts the name in the top 10 units and the description in the 30 below.
				dividerPoint.X = position.X;
				dividerPoint.Y = position.Y + 0.25 * blockHeight;
				PointF2D divider = DiagramRenderer.ToScreenPoint(dividerPoint);
				if (block.Repeat == -1)
				{
					graphics.DrawLine(pen, corner.X, divider.Y, corner.X + screenWidth, divider.Y);
					// On screen only the right and bottom edges are stroked; the top and left
					// edges are added only in monochrome print, where there is no gradient.
					if (!selected)
					{
						graphics.DrawLine(pen, corner.X + screenWidth, corner.Y, corner.X + screenWidth, corner.Y + screenHeight);
						graphics.DrawLine(pen, corner.X, corner.Y + screenHeight, corner.X + screenWidth, corner.Y + screenHeight);
						if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
						{
							graphics.DrawLine(pen, corner.X, corner.Y, corner.X + screenWidth, corner.Y);
							graphics.DrawLine(pen, corner.X, corner.Y, corner.X, corner.Y + screenHeight);
						}
					}
					else
					{
						graphics.DrawLine(selectedPen, corner.X + screenWidth, corner.Y, corner.X + screenWidth, corner.Y + screenHeight);
						graphics.DrawLine(selectedPen, corner.X, corner.Y + screenHeight, corner.X + screenWidth, corner.Y + screenHeight);
					}
				}
				if (!tooSmall)
				{
					SolidBrush nameBrush;
					if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
					{
						nameBrush = new SolidBrush(Color.Black);
					}
					else if (!selected && block.Style.Length == 0)
					{
						nameBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.EighthMax));
					}
					else if (!selected && block.Style.Length > 0)
					{
						nameBrush = new SolidBrush(ValueConverter.ColorFromArgb(block.Rows));
					}
					else
					{
						nameBrush = new SolidBrush(Color.White);
					}
					// The name is fitted into the top quarter on a single line (NoWrap) with
					// centred alignment.
					RectangleF rectangleF = new RectangleF(corner.X, corner.Y, screenWidth, divider.Y - corner.Y);
					SizeF sizeF = new SizeF(screenWidth, divider.Y - corner.Y);
					StringFormat stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Center;
					stringFormat.FormatFlags = StringFormatFlags.NoWrap;
					stringFormat.Trimming = StringTrimming.None;
					Font blockNameFont;
					// An empty Style means the model's default name font; otherwise Style is the
					// family, Ratio times scale is the size, and Columns gives the style.
					if (block.Style.Length == 0)
					{
						blockNameFont = nameFont;
					}
					else
					{
						blockNameFont = new Font(block.Style, block.Ratio * scale, (FontStyle)block.Columns);
					}
					Font fittedFont = TextFitter.FitFontToSize(graphics, blockNameFont, sizeF, stringFormat, block.Name, 1f);
					if (block.Repeat == -1)
					{
						graphics.DrawString(block.Name, fittedFont, nameBrush, rectangleF, stringFormat);
					}
					SolidBrush descriptionBrush;
					if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
					{
						descriptionBrush = new SolidBrush(Color.Black);
					}
					else if (!selected && block.Font.Length == 0)
					{
						descriptionBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.NinthMax));
					}
					else if (!selected && block.Font.Length > 0)
					{
						descriptionBrush = new SolidBrush(ValueConverter.ColorFromArgb(block.Top));
					}
					else
					{
						descriptionBrush = new SolidBrush(Color.White);
					}
					// The description fills the rest of the block below the divider, is
					// top-aligned, and is fitted and drawn by TextFitter rather than DrawString.
					rectangleF = new RectangleF(corner.X, divider.Y, screenWidth, corner.Y + screenHeight - divider.Y);
					stringFormat = new StringFormat();
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Near;
					stringFormat.Trimming = StringTrimming.None;
					Font blockDescriptionFont;
					if (block.Font.Length == 0)
					{
						blockDescriptionFont = descriptionFont;
					}
					else
					{
						blockDescriptionFont = new Font(block.Font, block.Spacing * scale, (FontStyle)block.Left);
					}
					if (block.Repeat == -1)
					{
						Font fittedDescriptionFont = TextFitter.FitFontToRectangle(graphics, blockDescriptionFont, rectangleF, stringFormat, block.Title, 1f);
						TextFitter.DrawFittedText(graphics, block.Title, fittedDescriptionFont, descriptionBrush, rectangleF, stringFormat);
					}
					// A fresh font with the name-font settings is used for every caption around
					// the block: marker, page number and tooltip.
					Font captionFont = new Font(model.EighthLabel, model.EighthWeight * scale, (FontStyle)model.EighthMin);
					SolidBrush captionBrush;
					if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
					{
						captionBrush = new SolidBrush(Color.Black);
					}
					else if (!selected)
					{
						captionBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.EighthMax));
					}
					else
					{
						captionBrush = new SolidBrush(Color.Red);
					}
					// Builds the marker text. A voting block with IsVisible gets a translated "M",
					// and Step above 1 appends Divisor/Step, so Divisor 2 and Step 3 gives "M2/3"
					// or just "2/3". An IsVisible block that is not voting gets no marker even
					// when Step is above 1.
					if ((block.IsVisible && block.EventType == AnalysisState.EventKind.Voting) || (!block.IsVisible && block.Step > 1))
					{
						string text = "";
						if (block.IsVisible && block.EventType == AnalysisState.EventKind.Voting)
						{
							text = Translator.Translate("M");
						}
						if (block.Step > 1)
						{
							text = text + block.Divisor + "/" + block.Step;
						}
						// The marker sits in a strip 12 units high directly above the block,
						// right- and bottom-aligned.
						float markerHeight = DiagramRenderer.ToScreenLength(12.0);
						float markerWidth = screenWidth;
						// With IsVisible the strip is narrowed to 88 % of the width, keeping its
						// right end clear of the icon box above the corner.
						if (block.IsVisible)
						{
							markerWidth = 0.88f * screenWidth;
						}
						rectangleF = new RectangleF(corner.X, corner.Y - markerHeight, markerWidth, markerHeight);
						stringFormat.Alignment = StringAlignment.Far;
						stringFormat.LineAlignment = StringAlignment.Far;
						stringFormat.Trimming = StringTrimming.None;
						Font markerFont = TextFitter.FitFontToRectangle(graphics, captionFont, rectangleF, stringFormat, text, 1f);
						graphics.DrawString(text, markerFont, captionBrush, rectangleF, stringFormat);
					}
					// Page numbers appear only in print, when Offset is not -1, AutoFit is off and
					// the report setting is on. For example, Offset 3 with start page 1 shows
					// "Page 4", left-aligned in the strip above the block.
					if (DiagramRenderer.isPrinting && block.Offset != -1 && !DiagramRenderer.AutoFit && StartupSettings.Settings.diagramReportShowPageNumbers)
					{
						SolidBrush pageBrush = new SolidBrush(Color.Black);
						float pageTextHeight = DiagramRenderer.ToScreenLength(12.0);
						rectangleF = new RectangleF(corner.X, corner.Y - pageTextHeight, 0.8f * screenWidth, pageTextHeight);
						stringFormat.Alignment = StringAlignment.Near;
						stringFormat.LineAlignment = StringAlignment.Far;
						stringFormat.Trimming = StringTrimming.None;
						int pageNumber = block.Offset + StartupSettings.Settings.diagramReportStartPage;
						string pageText = Translator.Translate("Page") + " " + pageNumber;
						Font pageFont = TextFitter.FitFontToRectangle(graphics, captionFont, rectangleF, stringFormat, pageText, 1f);
						graphics.DrawString(pageText, pageFont, pageBrush, rectangleF, stringFormat);
						DiagramRenderer.AddPageLinkComment(graphics, pageNumber, pageText, pageFont, rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height, stringFormat);
					}
					// A block with a library image index draws that bitmap over its whole
					// rectangle in place of the fill and text skipped above.
					if (block.Repeat != -1)
					{
						ImageItem image = model.GetLibraryBitmap(block.Repeat);
						image.Draw(graphics, corner.X, corner.Y, screenWidth, screenHeight, nameFont);
					}
					string tooltipText = DiagramRenderer.GetTooltipText(blockIndex);
					// The tooltip text goes below the block, in a rectangle ten block-heights tall
					// so that wrapped lines have room.
					rectangleF = new RectangleF(corner.X, corner.Y + screenHeight, screenWidth, 10f * screenHeight);
					stringFormat.Alignment = StringAlignment.Center;
					stringFormat.LineAlignment = StringAlignment.Near;
					stringFormat.Trimming = StringTrimming.None;
					fittedFont = TextFitter.FitFontToRectangle(graphics, captionFont, rectangleF, stringFormat, tooltipText, 1f);
					graphics.DrawString(tooltipText, fittedFont, captionBrush, rectangleF, stringFormat);
					// The symbol is 16 units square, placed 3 units to the right of the block and
					// aligned with its top.
					if (model.AllowHiding && block.Level != -1)
					{
						float symbolSize = DiagramRenderer.ToScreenLength(16.0);
						float symbolOffset = DiagramRenderer.ToScreenLength(blockWidth + 3.0);
						DiagramRenderer.DrawCcfSymbol(graphics, corner.X + symbolOffset, corner.Y, symbolSize, selected);
					}
				}
			}
		}
	}

	/// <summary>
	/// Draws a pop-up note beside the block or repeat block that CurrentTarget points at, showing
	/// one of its text fields. The field is chosen by the model's PopUpTextField.
	/// </summary>
	public static void PaintBlockLabels(Graphics graphics, bool repeatBlocks, float width, float height)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int count;
		if (!repeatBlocks)
		{
			count = model.RbdBlockCount();
		}
		else
		{
			count = model.RbdRepeatBlockCount();
		}
		for (int i = 0; i < count; i++)
		{
			Point2D position;
			int parentIndex;
			double blockWidth;
			ComponentRecord block;
			if (!repeatBlocks)
			{
				block = model.GetRbdBlock(i);
				position = block.StartRange;
				parentIndex = block.Depth;
				blockWidth = block.Width;
			}
			else
			{
				SeriesItem repeatBlock = model.GetRbdRepeatBlock(i);
				position = repeatBlock.Options;
				// A repeat block shows text from the block it repeats, while position and width
				// are its own.
				block = model.GetRbdBlock(repeatBlock.ParentId);
				parentIndex = repeatBlock.SortOrder;
				blockWidth = repeatBlock.Width;
			}
			if (parentIndex == model.RootBlockIndex)
			{
				float screenWidth = DiagramRenderer.ToScreenLength(blockWidth);
				PointF2D corner = DiagramRenderer.ToScreenPoint(position);
				// The index match uses the loop index, so for repeat blocks CurrentTarget.Index is
				// a repeat-block index, not a block index.
				if ((!repeatBlocks && DiagramRenderer.CurrentTarget.Kind == FaultTreeModel.ObjectType.RBDBLOCK && DiagramRenderer.CurrentTarget.Index == i) || (repeatBlocks && DiagramRenderer.CurrentTarget.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK && DiagramRenderer.CurrentTarget.Index == i))
				{
					string text = "";
					// If PopUpTextField matches none of the nine values, text stays empty and no
					// pop-up is drawn.
					if (model.PopUpTextField == DiagramRenderer.DashStyle2.Value1)
					{
						text = block.Group;
					}
					else if (model.PopUpTextField == DiagramRenderer.DashStyle2.Value2)
					{
						text = block.Caption;
					}
					else if (model.PopUpTextField == DiagramRenderer.DashStyle2.Value3)
					{
						text = block.Header;
					}
					else if (model.PopUpTextField == DiagramRenderer.DashStyle2.Value4)
					{
						text = block.Footer;
					}
					else if (model.PopUpTextField == DiagramRenderer.DashStyle2.Value5)
					{
						text = block.Prefix;
					}
					else if (model.PopUpTextField == DiagramRenderer.DashStyle2.Value6)
					{
						text = block.Suffix;
					}
					else if (model.PopUpTextField == DiagramRenderer.DashStyle2.Value7)
					{
						text = block.Unit;
					}
					else if (model.PopUpTextField == DiagramRenderer.DashStyle2.Value8)
					{
						text = block.Formula;
					}
					else if (model.PopUpTextField == DiagramRenderer.DashStyle2.Value9)
					{
						text = block.Label;
					}
					bool isGroupField = false;
					if (model.PopUpTextField == DiagramRenderer.DashStyle2.Value1)
					{
						isGroupField = true;
					}
					// The group field pops up only when CurrentTarget.Column is 2; the other
					// fields pop up whenever the block is hovered. Empty text never pops up.
					if (!isGroupField || (isGroupField && DiagramRenderer.CurrentTarget.Column == 2))
					{
						if (text.Length > 0)
						{
							// The note is placed 3 screen units to the right of the block's right
							// edge, level with its top.
							DiagramRenderer.DrawPopUpNote(width, height, graphics, text, corner.X + screenWidth + 3f, corner.Y, false);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Draws the labels of the opened block. Text labels become filled boxes with fitted text, or a
	/// library image when IsLocked is set with a GroupId. Every other kind becomes a 16-unit note
	/// or hyperlink symbol, with a pop-up when hovered.
	/// </summary>
	public static void PaintNotes(float width, float height, Graphics graphics)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		ComponentRecord rootBlock = model.GetRbdBlock(model.RootBlockIndex);
		float scale = 1f / (float)rootBlock.Factor;
		if (DiagramRenderer.isPrinting)
		{
			scale *= ReportDatabaseBuilder.screenDpiX;
		}
		Font font = new Font(model.TenthLabel, model.TenthWeight * scale, (FontStyle)model.TenthMin);
		bool tooSmall = false;
		if (!DiagramRenderer.isPrinting && DiagramRenderer.GetScale() > DiagramRenderer.DefaultGridSize)
		{
			tooSmall = true;
		}
		else if (DiagramRenderer.isPrinting && (double)DiagramRenderer.GetScale() > DiagramRenderer.DefaultGridSize * (double)graphics.DpiX)
		{
			tooSmall = true;
		}
		for (int i = 0; i < model.RbdLabelCount(); i++)
		{
			TextAnnotation label = model.GetRbdLabel(i);
			// Text labels land here unless they are locked with an image; locked ones without one
			// (GroupId -1) show a "<Bitmap>" placeholder.
			if (label.Index == model.RootBlockIndex && label.Kind == TextAnnotation.AnnotationKind.Text && (!label.IsLocked || label.GroupId == -1))
			{
				Pen borderPen;
				// On screen a label's IsVisible flag acts as its selected state, giving a white
				// border on a red fill.
				if (label.IsVisible && !DiagramRenderer.isPrinting)
				{
					borderPen = DiagramRenderer.CreatePen(Color.White, 1f);
				}
				else
				{
					borderPen = DiagramRenderer.CreatePen(Color.Black, 1f);
				}
				if (!DiagramRenderer.isPrinting && StartupManager.hasPendingStartup && label.ItemKind != FaultTreeModel.ItemKind.Empty && model == StartupManager.clipboard.GetFirstTarget())
				{
					borderPen.DashStyle = DashStyle.Dash;
				}
				SolidBrush fillBrush;
				// Fill priority runs as follows: white for monochrome print, red when selected on
				// screen, then gray for a pending clipboard source. After that comes the label's
				// LinkedIndex color unless it is -1, and finally the model default.
				if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
				{
					fillBrush = new SolidBrush(Color.White);
				}
				else if (label.IsVisible && !DiagramRenderer.isPrinting)
				{
					fillBrush = new SolidBrush(Color.Red);
				}
				else if (!DiagramRenderer.isPrinting && StartupManager.hasPendingStartup && label.ItemKind != FaultTreeModel.ItemKind.Empty && model == StartupManager.clipboard.GetFirstTarget())
				{
					fillBrush = new SolidBrush(Color.LightGray);
				}
				else if (label.LinkedIndex != -1)
				{
					fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(label.LinkedIndex));
				}
				else
				{
					fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.RedoCount));
				}
				PointF2D corner = DiagramRenderer.ToScreenPoint(label.Format);
				float labelWidth = DiagramRenderer.ToScreenLength(label.Width);
				float labelHeight = DiagramRenderer.ToScreenLength(label.Height);
				graphics.FillRectangle(fillBrush, corner.X, corner.Y, labelWidth, labelHeight);
				if (label.ShowBorder)
				{
					graphics.DrawRectangle(borderPen, corner.X, corner.Y, labelWidth, labelHeight);
				}
				// When too small, the box and border are still drawn; only the text is skipped.
				if (tooSmall)
				{
					continue;
				}
				SolidBrush textBrush;
				if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
				{
					textBrush = new SolidBrush(Color.Black);
				}
				else if ((!label.IsVisible || DiagramRenderer.isPrinting) && label.Title.Length == 0)
				{
					textBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.TenthMax));
				}
				else if ((!label.IsVisible || DiagramRenderer.isPrinting) && label.Title.Length > 0)
				{
					textBrush = new SolidBrush(ValueConverter.ColorFromArgb(label.ColorArgb));
				}
				else
				{
					textBrush = new SolidBrush(Color.White);
				}
				RectangleF rectangleF = new RectangleF(corner.X, corner.Y, labelWidth, labelHeight);
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = label.Alignment;
				stringFormat.LineAlignment = StringAlignment.Near;
				stringFormat.Trimming = StringTrimming.None;
				Font labelFont;
				// An empty Title means the model's default label font; otherwise Title is the
				// family, FontSize times scale is the size, and Layer gives the style.
				if (label.Title.Length == 0)
				{
					labelFont = font;
				}
				else
				{
					labelFont = new Font(label.Title, label.FontSize * scale, (FontStyle)label.Layer);
				}
				string labelText = label.Content;
				// Placeholders keep locked or empty labels visible; the locked check comes first,
				// so a locked label with content still shows "<Bitmap>".
				if (label.IsLocked)
				{
					labelText = Translator.Translate("<Bitmap>");
				}
				else if (label.Content.Length == 0)
				{
					labelText = Translator.Translate("<Label>");
				}
				Font fittedFont = TextFitter.FitFontToRectangle(graphics, labelFont, rectangleF, stringFormat, labelText, 1f);
				TextFitter.DrawFittedText(graphics, labelText, fittedFont, textBrush, rectangleF, stringFormat);
				continue;
			}
			// Locked text labels with an image index draw the library bitmap stretched over the
			// label's rectangle instead of a box.
			if (label.Index == model.RootBlockIndex && label.Kind == TextAnnotation.AnnotationKind.Text && label.IsLocked && label.GroupId != -1)
			{
				PointF2D imageCorner = DiagramRenderer.ToScreenPoint(label.Format);
				float imageWidth = DiagramRenderer.ToScreenLength(label.Width);
				float imageHeight = DiagramRenderer.ToScreenLength(label.Height);
				ImageItem image = model.GetLibraryBitmap(label.GroupId);
				image.Draw(graphics, imageCorner.X, imageCorner.Y, imageWidth, imageHeight, font);
			}
			else if (label.Index == model.RootBlockIndex)
			{
				PointF2D symbolCorner = DiagramRenderer.ToScreenPoint(label.Format);
				float symbolSize = DiagramRenderer.ToScreenLength(16.0);
				// In print, notes and hyperlinks are skipped unless their report setting is on; on
				// screen both are always drawn.
				if (!DiagramRenderer.isPrinting || StartupSettings.Settings.diagramReportShowNoteSymbols || label.Kind != TextAnnotation.AnnotationKind.Note)
				{
					if (!DiagramRenderer.isPrinting || StartupSettings.Settings.diagramReportShowHyperlinkSymbols || label.Kind != TextAnnotation.AnnotationKind.Hyperlink)
					{
						// Any kind other than Note is drawn with the hyperlink symbol.
						if (label.Kind == TextAnnotation.AnnotationKind.Note)
						{
							DiagramRenderer.DrawNote(graphics, symbolCorner.X, symbolCorner.Y, symbolSize, label.IsVisible);
						}
						else
						{
							DiagramRenderer.DrawHyperlink(graphics, symbolCorner.X, symbolCorner.Y, symbolSize, label.IsVisible);
						}
						// The pop-up starts a fixed 18 screen units right of the symbol corner,
						// and empty content falls back to a translated placeholder.
						if (DiagramRenderer.CurrentTarget.Kind == FaultTreeModel.ObjectType.RBDLABEL && DiagramRenderer.CurrentTarget.Index == i)
						{
							string text = label.Content;
							bool isHyperlink = false;
							if (label.Kind == TextAnnotation.AnnotationKind.Hyperlink)
							{
								isHyperlink = true;
							}
							if (label.Content.Length == 0 && label.Kind == TextAnnotation.AnnotationKind.Note)
							{
								text = Translator.Translate("<Note>");
							}
							else if (label.Content.Length == 0 && label.Kind == TextAnnotation.AnnotationKind.Hyperlink)
							{
								text = Translator.Translate("<Hyperlink>");
							}
							DiagramRenderer.DrawPopUpNote(width, height, graphics, text, symbolCorner.X + 18f, symbolCorner.Y, isHyperlink);
						}
					}
				}
			}
		}
	}
}
