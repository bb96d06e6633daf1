/*
 * Draws the event-tree view of the current project onto a GDI+ Graphics, both on screen and for
 * printed reports; the static isPrinting flag picks between the two throughout. DrawDiagram is the
 * entry point: it lays out the tree, clears the background on screen, sizes nodes, optionally
 * draws the grid, then draws branches (DrawSteps), then labels and symbols (DrawLabels), then
 * DrawDiagram2, and on screen finally the selection and drag feedback. UpdateGridMetrics sets the
 * shared CellWidth, CellHeight and headerHeight from page or canvas size, and DrawGrid and
 * DrawSteps measure their offsets in those cell units. IsRegionOffscreen and IsZoomBelowThreshold
 * are culling tests that can only answer true on screen when the model's MergeOnImport is set.
 * Each drawing method fetches the current project from StartupManager itself instead of taking it
 * as a parameter.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

internal partial class DiagramRenderer
{
	/// <summary>
	/// Maps a grid density, stored as an ArrowHead value, to a translated label: None is Off, Start
	/// is Fine, End is Medium and Both is Coarse. DrawGrid follows the same ordering, using Start
	/// for the smallest grid step and End for the middle one.
	/// </summary>
	public static string GridDensityLabel(DiagramRenderer.ArrowHead density)
	{
		if (density == DiagramRenderer.ArrowHead.None)
		{
			return Translator.Translate("Off");
		}

		if (density == DiagramRenderer.ArrowHead.Start)
		{
			return Translator.Translate("Fine");
		}

		if (density == DiagramRenderer.ArrowHead.End)
		{
			return Translator.Translate("Medium");
		}

		if (density == DiagramRenderer.ArrowHead.Both)
		{
			return Translator.Translate("Coarse");
		}

		// A value outside the four handled cases gives an empty string that is not passed through
		// Translator.
		return "";
	}

	/// <summary>
	/// Tests whether an object's box, converted to screen coordinates, lies wholly beyond the
	/// canvas edges. The test only runs on screen with MergeOnImport set; when printing, or with
	/// that flag off, it returns false, so nothing is culled.
	/// </summary>
	public static bool IsRegionOffscreen(FaultTreeModel model, FaultTreeModel.ObjectType objectType, Point2D position, double width, double height, float canvasWidth, float canvasHeight)
	{
		bool result = false;
		if (!isPrinting && model.MergeOnImport)
		{
			// Allows a 17-pixel band past the right and bottom edges: an object whose left edge is
			// 10 pixels past the canvas width still counts as on screen.
			float limitX = canvasWidth + 17f;
			float limitY = canvasHeight + 17f;
			double extentX = width;
			double extentY = height;
			// Gates and primary events get a box twice the given width and height. It is centred
			// horizontally on position.X and hangs down from position.Y. Example: width 10 and
			// height 5 at (100, 50) gives X from 90 to 110 and Y from 50 to 60 in model units.
			if (objectType == FaultTreeModel.ObjectType.GATE || objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				extentX = 2.0 * width;
				extentY = 2.0 * height;
			}
			PointF2D left;
			if (objectType == FaultTreeModel.ObjectType.GATE || objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				left = DiagramRenderer.WorldToScreen(position.X - 0.5 * extentX, position.Y);
			}
			else
			{
				// For every other object type the position is the box's top-left corner, and the
				// box runs width to the right and height downward.
				left = DiagramRenderer.WorldToScreen(position);
			}
			PointF2D right;
			if (objectType == FaultTreeModel.ObjectType.GATE || objectType == FaultTreeModel.ObjectType.PRIMARYEVENT)
			{
				right = DiagramRenderer.WorldToScreen(position.X + 0.5 * extentX, position.Y + extentY);
			}
			else
			{
				right = DiagramRenderer.WorldToScreen(position.X + extentX, position.Y + extentY);
			}
			// Treats left as the top-left corner and right as the bottom-right corner. The box is
			// off screen if it lies entirely right of, left of, below or above the visible area;
			// any overlap at all falls through to false.
			if (left.X > limitX)
			{
				return true;
			}
			if (right.X < 0f)
			{
				return true;
			}
			if (left.Y > limitY)
			{
				return true;
			}
			if (right.Y < 0f)
			{
				return true;
			}
			return false;
		}
		return result;
	}

	/// <summary>
	/// Returns true only on screen with MergeOnImport set and a zoom under 1; for example 0.75
	/// gives true and 1.0 gives false. When printing, or with the flag off, it always returns
	/// false.
	/// </summary>
	public static bool IsZoomBelowThreshold(FaultTreeModel model, float zoom)
	{
		bool result = false;
		if (!isPrinting && model.MergeOnImport)
		{
			if (zoom < 1f)
			{
				return true;
			}
			return false;
		}
		return result;
	}

	/// <summary>
	/// Columns come from GetPrimaryDigits and rows from GetSecondaryDigits. Example on screen: a
	/// canvas of 800 by 660 with 4 columns and 6 rows gives CellWidth 200 and CellHeight (660 - 60)
	/// / 6 = 100.
	/// </summary>
	public static void UpdateGridMetrics()
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		int columns = FaultTreeModel.GetPrimaryDigits(model);
		int rows = FaultTreeModel.GetSecondaryDigits(model);
		if (DiagramRenderer.isPrinting)
		{
			// When printing, the header takes 10% of the page height, and the cells split the full
			// page width and the remaining 90% of the height.
			DiagramRenderer.headerHeight = 0.1 * (double)ReportDatabaseBuilder.pageHeight;
			// A column or row count of zero or less leaves the earlier cell size in place rather
			// than dividing by it.
			if (columns > 0)
			{
				DiagramRenderer.CellWidth = (double)ReportDatabaseBuilder.pageWidth / (double)columns;
			}
			if (rows > 0)
			{
				DiagramRenderer.CellHeight = ((double)ReportDatabaseBuilder.pageHeight - DiagramRenderer.headerHeight) / (double)rows;
			}
		}
		else
		{
			// On screen the header is a fixed 60 units, whatever the canvas size.
			DiagramRenderer.headerHeight = 60.0;
			if (columns > 0)
			{
				DiagramRenderer.CellWidth = (double)DiagramRenderer.Canvas.Width / (double)columns;
			}
			if (rows > 0)
			{
				DiagramRenderer.CellHeight = ((double)DiagramRenderer.Canvas.Height - DiagramRenderer.headerHeight) / (double)rows;
			}
		}
		// A cell size of exactly zero is replaced by 1e-6, so later divisions by cell size, such
		// as the grid step in DrawGrid, never divide by zero.
		if (DiagramRenderer.CellWidth == 0.0)
		{
			DiagramRenderer.CellWidth = 1E-06;
		}
		if (DiagramRenderer.CellHeight == 0.0)
		{
			DiagramRenderer.CellHeight = 1E-06;
		}
	}

	public static void DrawDiagram(float width, float height, Graphics graphics)
	{
		// Layout runs first so that every later drawing step reads current positions.
		LayoutTree();
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// The white background is painted only on screen; a printed page is left as the caller
		// supplied it.
		SolidBrush brush = new SolidBrush(Color.White);
		if (!DiagramRenderer.isPrinting)
		{
			graphics.FillRectangle(brush, 0f, 0f, width, height);
		}
		// A CharSpacing of -1 ends drawing right after the background. DrawSteps and DrawLabels
		// use this value as a branch index, so -1 leaves them no starting branch.
		if (model.CharSpacing == -1)
		{
			return;
		}
		// Node sizes are refreshed before any method that reads them draws anything.
		UpdateNodeSizes();
		if (model.ExportHidden && !DiagramRenderer.isPrinting)
		{
			// The grid appears only on screen and with ExportHidden set. It is drawn first so that
			// everything after it paints over it.
			DrawGrid(width, height, graphics);
		}
		// The order sets the stacking: branch lines and text, then labels, then DrawDiagram2.
		// Selection and drag feedback are painted last, on screen only, so they sit on top of
		// everything.
		DrawSteps(width, height, graphics);
		DrawLabels(width, height, graphics);
		DrawDiagram2(width, height, graphics);
		if (!DiagramRenderer.isPrinting)
		{
			DrawSelection(graphics);
		}
		if (!DiagramRenderer.isPrinting)
		{
			DrawDragFeedback(graphics);
		}
	}

	/// <summary>
	/// Converts the canvas corners to model coordinates, then walks model space in fixed steps from
	/// the top-left corner. Each step is mapped back to screen to draw one full-height vertical
	/// line or one full-width horizontal line, so the grid is anchored at the visible corner.
	/// </summary>
	public static void DrawGrid(float width, float height, Graphics graphics)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		Pen pen = DiagramRenderer.CreatePen(Color.LightGray, 1f);
		PointF2D screenPoint = new PointF2D(0f, 0f);
		Point2D topLeft = DiagramRenderer.ToModelPoint(screenPoint);
		screenPoint.X = width;
		screenPoint.Y = height;
		Point2D bottomRight = DiagramRenderer.ToModelPoint(screenPoint);
		// The default step is half a cell across and a whole cell down, and it applies to every
		// density other than End and Start. End uses a fifth of a cell across and half a cell
		// down. Start uses a tenth across and a quarter down.
		double stepX = DiagramRenderer.CellWidth * 0.5;
		double stepY = DiagramRenderer.CellHeight;
		if (model.GridDensity == DiagramRenderer.ArrowHead.End)
		{
			stepX = DiagramRenderer.CellWidth * 0.2;
			stepY = DiagramRenderer.CellHeight * 0.5;
		}
		else if (model.GridDensity == DiagramRenderer.ArrowHead.Start)
		{
			stepX = DiagramRenderer.CellWidth * 0.1;
			stepY = DiagramRenderer.CellHeight * 0.25;
		}
		// The cast truncates toward zero, and the +1 adds the line at the starting edge. Example:
		// a visible model width of 1000 with CellWidth 200 under End gives a step of 40, so
		// (int)(1000 / 40) + 1 = 26 vertical lines.
		int lineCountX = (int)((bottomRight.X - topLeft.X) / stepX) + 1;
		int lineCountY = (int)((bottomRight.Y - topLeft.Y) / stepY) + 1;
		Point2D gridPoint = new Point2D();
		for (int i = 0; i < lineCountX; i++)
		{
			gridPoint.X = topLeft.X + (double)i * stepX;
			gridPoint.Y = topLeft.Y;
			screenPoint = DiagramRenderer.ToFloatPoint(gridPoint);
			// Lines reach one pixel past the canvas size so that no gap shows at the far edge.
			graphics.DrawLine(pen, screenPoint.X, 0f, screenPoint.X, height + 1f);
		}
		for (int j = 0; j < lineCountY; j++)
		{
			gridPoint.X = topLeft.X;
			gridPoint.Y = topLeft.Y + (double)j * stepY;
			screenPoint = DiagramRenderer.ToFloatPoint(gridPoint);
			graphics.DrawLine(pen, 0f, screenPoint.Y, width + 1f, screenPoint.Y);
		}
	}

	/// <summary>
	/// For each locked branch in the visible column range, draws an L-shaped line and the label
	/// text above it. It then adds, as applicable: a transfer reference, outcome labels with
	/// frequency and probability columns for the final column, and expand markers with page-number
	/// links when printing.
	/// </summary>
	public static void DrawSteps(float width, float height, Graphics graphics)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		// With scale fixed at 1, every font uses its stored size unchanged.
		float scale = 1f;
		// The default font serves branches with no font of their own. The consequence font and
		// brush serve outcome, frequency and probability text.
		Font defaultFont = new Font(model.FifthLabel, model.FifthWeight * scale, (FontStyle)model.FifthMin);
		Font consequenceFont = new Font(model.EleventhLabel, model.EleventhWeight * scale, (FontStyle)model.EleventhMin);
		SolidBrush consequenceBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.EleventhMax));
		// Printing without colour diagrams turns consequence text black.
		if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
		{
			consequenceBrush = new SolidBrush(Color.Black);
		}
		// The line width is ColumnWidth on screen and ColumnWidth times ColumnCount when printing;
		// for example, 2 and 3 give 6.
		int lineWidth = model.ColumnWidth;
		if (DiagramRenderer.isPrinting)
		{
			lineWidth = model.ColumnCount * lineWidth;
		}
		// A ScrollStep of -1 draws nothing, because ScrollStep is also the group index looked up
		// below.
		if (model.ScrollStep == -1)
		{
			return;
		}
		int columnCount = FaultTreeModel.GetPrimaryDigits(model);
		// The secondary digit count is computed here, but its result is not stored.
		FaultTreeModel.GetSecondaryDigits(model);
		// The starting branch is CharSpacing, or ScrollStep when ReplaceOnImport is set. Its
		// PrimaryIndex is the first column, and a branch is drawn only if its PrimaryIndex is less
		// than columnCount past it. Example: startColumn 2 and columnCount 5 allow PrimaryIndex
		// values up to 6.
		int branchIndex = model.CharSpacing;
		if (model.ReplaceOnImport)
		{
			branchIndex = model.ScrollStep;
		}
		if (branchIndex == -1)
		{
			return;
		}
		EventNode startBranch = model.GetEtBranch(branchIndex);
		int startColumn = startBranch.PrimaryIndex;
		// The column header found from ScrollStep supplies the footer Q values further down; with
		// no header, nothing is drawn.
		int headerIndex = FaultTreeModel.FindGroupIndex(model, model.ScrollStep);
		if (headerIndex == -1)
		{
			return;
		}
		EventSequence header = model.GetEtColumnHeader(headerIndex);
		// A branch whose PrimaryIndex equals lastColumn - 1 is in the final column and gets the
		// outcome labels.
		int lastColumn = FaultTreeModel.GetNextChildIndex(model, model.ScrollStep);
		for (int i = 0; i < model.EtBranchCount(); i++)
		{
			EventNode branch = model.GetEtBranch(i);
			if (branch.IsLocked)
			{
				if (branch.PrimaryIndex - startColumn < columnCount)
				{
					bool highlighted = false;
					// A branch is highlighted only on screen, when an ETBRANCH is selected and
					// DragCount equals this loop index.
					if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.ETBRANCH && DiagramRenderer.DragCount == i && !DiagramRenderer.isPrinting)
					{
						highlighted = true;
                    }

					Pen pen;
					// Failed or Error branches get a red line and Passed branches a light-green
					// line, each 2 wider than normal. Other branches get a black line. A
					// highlighted branch is red at normal width, which overrides its state colour.
					if (!highlighted && (branch.State == AnalysisState.EventState2.Failed || branch.State == AnalysisState.EventState2.Error))
                    {
						pen = DiagramRenderer.CreatePen(Color.Red, lineWidth + 2);
                    }
                    else if (!highlighted && branch.State == AnalysisState.EventState2.Passed)
                    {
						pen = DiagramRenderer.CreatePen(Color.LightGreen, lineWidth + 2);
                    }

                    else if (!highlighted)
                    {
						pen = DiagramRenderer.CreatePen(Color.Black, lineWidth);
                    }

                    else
                    {
						pen = DiagramRenderer.CreatePen(Color.Red, lineWidth);
                    }

					// This brush fills the expand-marker triangles drawn at the end of the loop
					// body.
					SolidBrush markerBrush;
					if (highlighted)
                    {
						markerBrush = new SolidBrush(Color.Red);
                    }
                    else
                    {
						markerBrush = new SolidBrush(Color.Black);
                    }

                    // The three points trace a drop from PrimaryStats down to the level of
                    // SecondaryStats, then a run across to SecondaryStats.
                    PointF[] points = new PointF[3];
					PointF2D start = DiagramRenderer.ToFloatPoint(branch.PrimaryStats);
					points[0] = new PointF(start.X, start.Y);
					PointF2D end = DiagramRenderer.ToFloatPoint(branch.SecondaryStats);
					points[2] = new PointF(end.X, end.Y);
					points[1] = new PointF(start.X, end.Y);
					graphics.DrawLines(pen, points);
					SolidBrush textBrush;
					// The text colour is chosen in priority order. Monochrome printing gives
					// black, except for Error. Error always gives red. Otherwise, without a custom
					// font the colour is the model's FifthMax; with a custom font it is the
					// branch's OffsetY. A highlighted branch gets red.
					if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams && branch.State != AnalysisState.EventState2.Error)
					{
						textBrush = new SolidBrush(Color.Black);
					}
					else if (branch.State == AnalysisState.EventState2.Error)
					{
						textBrush = new SolidBrush(Color.Red);
					}
					else if (!highlighted && branch.Expression.Length == 0)
					{
						textBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.FifthMax));
					}
					else if (!highlighted && branch.Expression.Length > 0)
					{
						textBrush = new SolidBrush(ValueConverter.ColorFromArgb(branch.OffsetY));
					}
					else
					{
						textBrush = new SolidBrush(Color.Red);
					}
					// The label box is one cell tall, sits directly above the horizontal run and
					// begins 4% of a cell right of the vertical drop. Example: with CellWidth 200
					// and CellHeight 100, it starts 8 pixels in, is 192 wide, and its bottom is at
					// end.Y, where far line alignment places the text.
					RectangleF labelRect = new RectangleF(start.X + 0.04f * (float)DiagramRenderer.CellWidth, end.Y - (float)DiagramRenderer.CellHeight, (float)DiagramRenderer.CellWidth - 0.04f * (float)DiagramRenderer.CellWidth, (float)DiagramRenderer.CellHeight);
					StringFormat format = new StringFormat();
					format.Alignment = StringAlignment.Near;
					format.LineAlignment = StringAlignment.Far;
					format.Trimming = StringTrimming.None;
					Font branchFont;
					// An empty Expression means the model's default font. Otherwise Expression is
					// the font family, with Scale as the size and OffsetX as the style.
					if (branch.Expression.Length == 0)
					{
                        branchFont = defaultFont;
                    }

                    else
                    {
						branchFont = new Font(branch.Expression, branch.Scale * scale, (FontStyle)branch.OffsetX);
                    }

					// The text is built in stages. First comes a kind label, which needs
					// ImportImages; with ImportMetadata, Failure and Success read True and False.
					// Partial failures show the linked gate or primary event name instead. Then
					// come the branch name, a Q value and the description, and an error message
					// replaces all of it.
					string text = "";
					if (model.ImportImages && branch.Kind == EventNode.EventKind.Failure && !model.ImportMetadata)
					{
						text = "Failure";
					}
					else if (model.ImportImages && branch.Kind == EventNode.EventKind.Success && !model.ImportMetadata)
					{
						text = "Success";
					}
					else if (model.ImportImages && branch.Kind == EventNode.EventKind.Failure && model.ImportMetadata)
					{
						text = "True";
					}
					else if (model.ImportImages && branch.Kind == EventNode.EventKind.Success && model.ImportMetadata)
					{
						text = "False";
					}
					else if (model.ImportImages && branch.Kind == EventNode.EventKind.Null)
					{
						text = "Null";
					}
					else if (model.ImportImages && branch.Kind == EventNode.EventKind.SecondaryEventTree)
					{
						text = "";
					}
					else if (model.ImportImages && branch.Kind == EventNode.EventKind.PartialGateFailure && branch.LeftIndex != -1)
					{
						text = model.GetGate(branch.LeftIndex).Name;
					}
					else if (model.ImportImages && branch.Kind == EventNode.EventKind.PartialEventFailure && branch.RightIndex != -1)
					{
						text = model.GetPrimaryEvent(branch.RightIndex).Name;
					}
					// With ImportComments, the branch name follows the kind label after a colon,
					// or stands alone when there is no kind label.
					if (model.ImportComments && text.Length > 0)
					{
						text = text + ":" + branch.Name;
					}
					else if (model.ImportComments && text.Length == 0)
					{
						text = branch.Name;
					}
					// Q values need IsIndexed and either ImportHeaders or ImportFooters. Gate and
					// event indices are range-checked against the pseudo-gate and pseudo-event
					// counts before lookup. The ":Q=" prefix is added only when text already
					// exists; otherwise the number stands alone.
					if ((model.ImportHeaders || model.ImportFooters) && model.IsIndexed)
					{
						if (branch.Kind == EventNode.EventKind.PartialGateFailure && branch.LeftIndex > -1 && branch.LeftIndex < model.PseudoGateCount())
						{
							EventTreeBranch terminal = model.GetPseudoGate(branch.LeftIndex);
							if (text.Length > 0)
							{
								text += ":Q=";
							}
							// An inactive pseudo-gate leaves the ":Q=" prefix with no number after
							// it.
							if (terminal.IsActive)
							{
								text += ValueConverter.FormatNumberWithSettings(terminal.Calculation.Unavailability, true);
							}
						}
						else if (branch.Kind == EventNode.EventKind.PartialEventFailure && branch.RightIndex > -1 && branch.RightIndex < model.PseudoEventCount())
						{
							FaultTreeNode switchNode = model.GetPseudoEvent(branch.RightIndex);
							if (text.Length > 0)
							{
								text += ":Q=";
							}
							// A Normal event shows FirstParameter, Standby shows 0 and Parallel
							// shows 1; any other state adds no number.
							if (switchNode.EventState == AnalysisState.EventState.Normal)
							{
								text += ValueConverter.FormatNumberWithSettings(switchNode.FirstParameter, true);
							}
							else if (switchNode.EventState == AnalysisState.EventState.Standby)
							{
								text += "0";
							}
							else if (switchNode.EventState == AnalysisState.EventState.Parallel)
							{
								text += "1";
							}
						}
						else if (model.ImportFooters && branch.ParentIndex != -1 && (branch.Kind == EventNode.EventKind.Failure || branch.Kind == EventNode.EventKind.Success || branch.Kind == EventNode.EventKind.Null))
						{
							if (branch.Kind == EventNode.EventKind.Failure || branch.Kind == EventNode.EventKind.Success)
							{
								// The header gives the value for this branch's column. Failure
								// shows it and Success shows its complement: a value of 0.02 reads
								// 0.98 on a Success branch. Without a value, nothing is added.
								DisplayValue displayValue = header.BuildDisplayValue(model, branch.PrimaryIndex, false);
								if (displayValue.HasValue)
								{
									if (branch.Kind == EventNode.EventKind.Failure)
									{
										if (text.Length > 0)
										{
											text += ":Q=";
										}
										text += ValueConverter.FormatNumberWithSettings(displayValue.Value, true);
									}
									else if (branch.Kind == EventNode.EventKind.Success)
									{
										if (text.Length > 0)
										{
											text += ":Q=";
										}
										text += ValueConverter.FormatNumberWithSettings(1.0 - displayValue.Value, true);
									}
								}
							}
							else if (branch.Kind == EventNode.EventKind.Null)
							{
								if (text.Length > 0)
								{
									text += ":Q=";
								}
								// A Null branch always shows Q=1.
								text += "1";
							}
						}
					}
					// A non-empty description is appended last, after a colon.
					if (branch.Description.Length > 0)
					{
						if (text.Length > 0)
						{
							text += ":";
						}
						text += branch.Description;
					}
					// On Error with a non-empty last message, the message replaces all the built
					// text. Each occurrence of the separator, which is Category2 or "." by
					// default, becomes a space, unless the separator is a single space. Example:
					// "a.b" with the default separator becomes "a b".
					if (branch.State == AnalysisState.EventState2.Error && AnalysisState.LastMessage.Length > 0)
					{
						string separator = ".";
						if (model.Category2.Length > 0)
						{
							separator = model.Category2;
						}
						string message = AnalysisState.LastMessage;
						if (separator != " ")
						{
							message = message.Replace(separator, " ");
						}
						text = message;
					}
					// TextFitter fits the branch font to the label box before the text is drawn.
					Font fittedFont = TextFitter.FitFontToRectangle(graphics, branchFont, labelRect, format, text, 1f);
					graphics.DrawString(text, fittedFont, textBrush, labelRect, format);
					// A TopIndex other than -1 draws ">> " and the target branch's name just below
					// the line, from 2% to 48% of a cell down and from 4% to 96% of a cell across.
					// When this branch carries expand markers, the text shifts right by a further
					// 12% of a cell.
					if (branch.TopIndex != -1)
					{
						StringFormat transferFormat = new StringFormat();
						transferFormat.Alignment = StringAlignment.Near;
						transferFormat.LineAlignment = StringAlignment.Near;
						transferFormat.Trimming = StringTrimming.None;
						double offset = 0.0;
						if (branch.IsExpanded && branch.ParentIndex != -1 && !model.ReplaceOnImport)
						{
							offset = 0.12 * DiagramRenderer.CellWidth;
						}
						start = DiagramRenderer.CreateFloatPoint(offset + branch.PrimaryStats.X + 0.04 * DiagramRenderer.CellWidth, branch.SecondaryStats.Y + 0.02 * DiagramRenderer.CellHeight);
						end = DiagramRenderer.CreateFloatPoint(offset + branch.PrimaryStats.X + 0.96 * DiagramRenderer.CellWidth, branch.SecondaryStats.Y + 0.48 * DiagramRenderer.CellHeight);
						EventNode target = model.GetEtBranch(branch.TopIndex);
						text = ">> " + target.Name;
						int pageNumber = -1;
						// When printing with page numbers on and AutoFit off, a target that has a
						// CutSetIndex gets its page number, which is CutSetIndex plus the start
						// page. Example: CutSetIndex 3 with start page 10 gives "Page 13", and the
						// text is also registered as a page link.
						if (DiagramRenderer.isPrinting && target.CutSetIndex != -1 && !DiagramRenderer.AutoFit && StartupSettings.Settings.diagramReportShowPageNumbers)
						{
							pageNumber = target.CutSetIndex + StartupSettings.Settings.diagramReportStartPage;
							text = string.Concat(new string[]
							{
								text,
								" ",
								Translator.Translate("Page"),
								" ",
								pageNumber.ToString()
							});
						}
						RectangleF layoutRectangle = new RectangleF(start.X, start.Y, end.X - start.X, end.Y - start.Y);
						fittedFont = TextFitter.FitFontToRectangle(graphics, branchFont, layoutRectangle, transferFormat, text, 1f);
						graphics.DrawString(text, fittedFont, textBrush, layoutRectangle, transferFormat);
						if (pageNumber != -1)
						{
							DiagramRenderer.AddPageLinkComment(graphics, pageNumber, text, fittedFont, layoutRectangle.X, layoutRectangle.Y, layoutRectangle.Width, layoutRectangle.Height, transferFormat);
						}
					}
					if (branch.PrimaryIndex == lastColumn - 1)
					{
						// Each of the DefaultPrecision state slots adds one line when its value is
						// not -1 and its ExportFlags entry is set. A line uses the consequence's
						// title, or its name when the title is empty. The first shown consequence
						// alone decides the font and colour for the whole block.
						string[] labels = new string[StartupManager.DefaultPrecision];
						Font outcomeFont = consequenceFont;
						SolidBrush outcomeBrush = consequenceBrush;
						int labelCount = 0;
						for (int j = 0; j < StartupManager.DefaultPrecision; j++)
						{
							if (branch.StateValues[j] != -1 && model.ExportFlags[j])
							{
								ItemSettings consequence = model.GetConsequence(branch.StateValues[j]);
								if (consequence.Title.Length > 0)
								{
									labels[labelCount] = consequence.Title;
								}
								else
								{
									labels[labelCount] = consequence.Name;
								}
								if (labelCount == 0)
								{
									if (consequence.Version.Length == 0)
									{
										outcomeFont = consequenceFont;
									}
									else
									{
										outcomeFont = new Font(consequence.Version, consequence.Ratio * scale, (FontStyle)consequence.Rank);
									}
									if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
									{
										outcomeBrush = new SolidBrush(Color.Black);
									}
									else if (!highlighted && consequence.Version.Length == 0)
									{
										outcomeBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.EleventhMax));
									}
									else if (!highlighted && consequence.Version.Length > 0)
									{
										outcomeBrush = new SolidBrush(ValueConverter.ColorFromArgb(consequence.Columns));
									}
									else
									{
										outcomeBrush = new SolidBrush(Color.Red);
									}
								}
								labelCount++;
							}
						}
						// When no consequence is shown, the single line "Not set" is drawn in the
						// model's consequence font and colour.
						if (labelCount == 0)
						{
							labels[labelCount] = Translator.Translate("Not set");
							labelCount++;
						}
						StringFormat outcomeFormat = new StringFormat();
						outcomeFormat.Alignment = StringAlignment.Near;
						outcomeFormat.LineAlignment = StringAlignment.Center;
						outcomeFormat.Trimming = StringTrimming.None;
						text = "";
						for (int k = 0; k < labelCount; k++)
						{
							if (text.Length > 0)
							{
								text += "\n";
							}
							text += labels[k];
						}
						// The outcome box is one cell wide and starts 4% of a cell past the line's
						// end. It extends half a cell above and half a cell below the line, and
						// the text is centred vertically on it.
						start = DiagramRenderer.CreateFloatPoint(branch.SecondaryStats.X + 0.04 * DiagramRenderer.CellWidth, branch.SecondaryStats.Y - 0.5 * DiagramRenderer.CellHeight);
						end = DiagramRenderer.CreateFloatPoint(branch.SecondaryStats.X + DiagramRenderer.CellWidth, branch.SecondaryStats.Y + 0.5 * DiagramRenderer.CellHeight);
						RectangleF outcomeRect = new RectangleF(start.X, start.Y, end.X - start.X, end.Y - start.Y);
						fittedFont = TextFitter.FitFontToRectangle(graphics, outcomeFont, outcomeRect, outcomeFormat, text, 1f);
						graphics.DrawString(text, fittedFont, outcomeBrush, outcomeRect, outcomeFormat);
						// Frequency goes in the next cell only while the branch sits more than two
						// columns before the visible limit. Probability, which also needs
						// OpenAfterExport, needs more than three. Example: columnCount 6,
						// startColumn 0 and a final branch at column 3 give 3 < 4, so frequency is
						// shown, but 3 < 3 fails, so probability is not.
						if (model.IsIndexed && branch.PrimaryIndex - startColumn < columnCount - 2)
						{
							text = "<" + Translator.Translate("Not calculated") + ">";
							// A branch that is not IsVisible shows "<Not calculated>" instead of a
							// number.
							if (branch.IsVisible)
							{
								text = ValueConverter.FormatNumberWithSettings(branch.Frequency, true);
							}
							// Each extra column reuses the same vertical band, moved right by one
							// cell.
							start.X = start.X + DiagramRenderer.ToFloat(DiagramRenderer.CellWidth);
							end.X = end.X + DiagramRenderer.ToFloat(DiagramRenderer.CellWidth);
							outcomeRect = new RectangleF(start.X, start.Y, end.X - start.X, end.Y - start.Y);
							fittedFont = TextFitter.FitFontToRectangle(graphics, consequenceFont, outcomeRect, outcomeFormat, text, 1f);
							graphics.DrawString(text, fittedFont, consequenceBrush, outcomeRect, outcomeFormat);
							if (model.OpenAfterExport && branch.PrimaryIndex - startColumn < columnCount - 3)
							{
								text = "<" + Translator.Translate("Not calculated") + ">";
								if (branch.IsVisible)
								{
									text = ValueConverter.FormatNumberWithSettings(branch.Probability, true);
								}
								start.X = start.X + DiagramRenderer.ToFloat(DiagramRenderer.CellWidth);
								end.X = end.X + DiagramRenderer.ToFloat(DiagramRenderer.CellWidth);
								outcomeRect = new RectangleF(start.X, start.Y, end.X - start.X, end.Y - start.Y);
								fittedFont = TextFitter.FitFontToRectangle(graphics, consequenceFont, outcomeRect, outcomeFormat, text, 1f);
								graphics.DrawString(text, fittedFont, consequenceBrush, outcomeRect, outcomeFormat);
							}
						}
					}
					// Expand markers need IsExpanded, a parent branch and ReplaceOnImport off. The
					// starting branch gets two triangles near the top of its vertical drop. Any
					// other branch not in the final column gets two triangles at the end of its
					// line.
					if (branch.IsExpanded && branch.ParentIndex != -1 && !model.ReplaceOnImport)
					{
						if (i == model.CharSpacing)
						{
							int arrow = 0;
							// Each of the two passes moves the triangle right by a tenth of a
							// cell. The triangle's apex sits at the smaller X, at 40% of a cell
							// down, and its opposite side spans 10% to 70% of a cell down.
							while (arrow < 2)
							{
								start = DiagramRenderer.CreateFloatPoint(branch.PrimaryStats.X + (double)arrow * 0.1 * DiagramRenderer.CellWidth, branch.PrimaryStats.Y + 0.4 * DiagramRenderer.CellHeight);
								end = DiagramRenderer.CreateFloatPoint(branch.PrimaryStats.X + 0.1 * DiagramRenderer.CellWidth + (double)arrow * 0.1 * DiagramRenderer.CellWidth, branch.PrimaryStats.Y + 0.1 * DiagramRenderer.CellHeight);
								PointF2D arrowTip = DiagramRenderer.CreateFloatPoint(branch.PrimaryStats.X + 0.1 * DiagramRenderer.CellWidth + (double)arrow * 0.1 * DiagramRenderer.CellWidth, branch.PrimaryStats.Y + 0.7 * DiagramRenderer.CellHeight);
								points = new PointF[3];
								points[0] = new PointF(start.X, start.Y);
								points[1] = new PointF(end.X, end.Y);
								points[2] = new PointF(arrowTip.X, arrowTip.Y);
								graphics.FillPolygon(markerBrush, points);
								graphics.DrawPolygon(pen, points);
								arrow++;
							}
							// When printing with ConfirmExport, the starting branch also shows the
							// page of its parent branch, provided that parent has a CutSetIndex,
							// and registers that text as a page link.
							if (DiagramRenderer.isPrinting && model.ConfirmExport && branch.ParentIndex != -1)
							{
								EventNode linkedBranch = model.GetEtBranch(branch.ParentIndex);
								if (linkedBranch.CutSetIndex != -1 && !DiagramRenderer.AutoFit && StartupSettings.Settings.diagramReportShowPageNumbers)
								{
									int linkedPage = linkedBranch.CutSetIndex + StartupSettings.Settings.diagramReportStartPage;
									text = Translator.Translate("Page") + " " + linkedPage.ToString();
									start = DiagramRenderer.CreateFloatPoint(branch.PrimaryStats.X + 0.24 * DiagramRenderer.CellWidth, branch.SecondaryStats.Y + 0.1 * DiagramRenderer.CellHeight);
									end = DiagramRenderer.CreateFloatPoint(branch.PrimaryStats.X + DiagramRenderer.CellWidth, branch.SecondaryStats.Y + 0.7 * DiagramRenderer.CellHeight);
									RectangleF pageRect = new RectangleF(start.X, start.Y, end.X - start.X, end.Y - start.Y);
									StringFormat pageFormat = new StringFormat();
									pageFormat.Alignment = StringAlignment.Near;
									pageFormat.LineAlignment = StringAlignment.Center;
									pageFormat.Trimming = StringTrimming.None;
									fittedFont = TextFitter.FitFontToRectangle(graphics, branchFont, pageRect, pageFormat, text, 1f);
									graphics.DrawString(text, fittedFont, textBrush, pageRect, pageFormat);
									DiagramRenderer.AddPageLinkComment(graphics, linkedPage, text, fittedFont, pageRect.X, pageRect.Y, pageRect.Width, pageRect.Height, pageFormat);
								}
							}
						}
						else if (branch.PrimaryIndex != lastColumn - 1)
						{
							// These triangles sit on the line's end level, each 30% of a cell up
							// and down, with the apex toward the larger X.
							for (int arrow = 0; arrow < 2; arrow++)
							{
								start = DiagramRenderer.CreateFloatPoint(branch.SecondaryStats.X + 0.1 * DiagramRenderer.CellWidth + (double)arrow * 0.1 * DiagramRenderer.CellWidth, branch.SecondaryStats.Y);
								end = DiagramRenderer.CreateFloatPoint(branch.SecondaryStats.X + (double)arrow * 0.1 * DiagramRenderer.CellWidth, branch.SecondaryStats.Y - 0.3 * DiagramRenderer.CellHeight);
								PointF2D arrowTip = DiagramRenderer.CreateFloatPoint(branch.SecondaryStats.X + (double)arrow * 0.1 * DiagramRenderer.CellWidth, branch.SecondaryStats.Y + 0.3 * DiagramRenderer.CellHeight);
								points = new PointF[3];
								points[0] = new PointF(start.X, start.Y);
								points[1] = new PointF(end.X, end.Y);
								points[2] = new PointF(arrowTip.X, arrowTip.Y);
								graphics.FillPolygon(markerBrush, points);
								graphics.DrawPolygon(pen, points);
							}
							// When printing with ConfirmExport and page numbers on, the page shown
							// here is this branch's own CutSetIndex plus the start page.
							if (DiagramRenderer.isPrinting && model.ConfirmExport && !DiagramRenderer.AutoFit && StartupSettings.Settings.diagramReportShowPageNumbers)
							{
								int ownPage = branch.CutSetIndex + StartupSettings.Settings.diagramReportStartPage;
								text = Translator.Translate("Page") + " " + ownPage.ToString();
								start = DiagramRenderer.CreateFloatPoint(branch.SecondaryStats.X + 0.24 * DiagramRenderer.CellWidth, branch.SecondaryStats.Y - 0.5 * DiagramRenderer.CellHeight);
								end = DiagramRenderer.CreateFloatPoint(branch.SecondaryStats.X + DiagramRenderer.CellWidth, branch.SecondaryStats.Y + 0.5 * DiagramRenderer.CellHeight);
								RectangleF pageRect = new RectangleF(start.X, start.Y, end.X - start.X, end.Y - start.Y);
								StringFormat pageFormat = new StringFormat();
								pageFormat.Alignment = StringAlignment.Near;
								pageFormat.LineAlignment = StringAlignment.Center;
								pageFormat.Trimming = StringTrimming.None;
								fittedFont = TextFitter.FitFontToRectangle(graphics, branchFont, pageRect, pageFormat, text, 1f);
								graphics.DrawString(text, fittedFont, textBrush, pageRect, pageFormat);
								DiagramRenderer.AddPageLinkComment(graphics, ownPage, text, fittedFont, pageRect.X, pageRect.Y, pageRect.Width, pageRect.Height, pageFormat);
							}
						}
					}
				}
            }

        }
	}

	/// <summary>
	/// Draws the annotations whose parentIndex equals CharSpacing. Text annotations become filled
	/// boxes with fitted text, or library bitmaps. Every other kind becomes a note or hyperlink
	/// symbol, with a pop-up when that annotation is the active selection.
	/// </summary>
	public static void DrawLabels(float width, float height, Graphics graphics)
	{
		FaultTreeModel model = StartupManager.GetCurrentProject();
		float scale = 1f;
		Font defaultFont = new Font(model.FourthLabel, model.FourthWeight * scale, (FontStyle)model.FourthMin);
		// The border width is FooterHeight on screen and FooterHeight times ColumnCount when
		// printing.
		int lineWidth = model.FooterHeight;
		if (DiagramRenderer.isPrinting)
		{
			lineWidth = model.ColumnCount * lineWidth;
		}
		for (int i = 0; i < model.EtLabelCount(); i++)
		{
			Annotation annotation = model.GetEtLabel(i);
			bool highlighted = false;
			// An annotation is highlighted only on screen, when an ETLABEL is selected and
			// DragCount equals this loop index.
			if (DiagramRenderer.SelectedObjectType == FaultTreeModel.ObjectType.ETLABEL && DiagramRenderer.DragCount == i && !DiagramRenderer.isPrinting)
			{
				highlighted = true;
			}
			if (annotation.parentIndex == model.CharSpacing && annotation.kind == Annotation.AnnotationKind.Text)
			{
				// Unlocked annotations, and locked ones whose groupIndex is -1, are drawn as text
				// boxes. A locked annotation with a groupIndex draws that library bitmap instead.
				if (!annotation.locked || annotation.groupIndex == -1)
				{
					Pen pen;
					// A highlighted annotation inverts its colours: white border, red fill and
					// white text.
					if (!highlighted)
					{
						pen = DiagramRenderer.CreatePen(Color.Black, lineWidth);
					}
					else
					{
						pen = DiagramRenderer.CreatePen(Color.White, lineWidth);
					}
					SolidBrush fillBrush;
					// The fill colour is chosen in priority order: white for monochrome printing,
					// red when highlighted, the annotation's order when it is not -1, and
					// otherwise the model's SelectedCount.
					if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
					{
						fillBrush = new SolidBrush(Color.White);
					}
					else if (highlighted)
					{
						fillBrush = new SolidBrush(Color.Red);
					}
					else if (annotation.order != -1)
					{
						fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(annotation.order));
					}
					else
					{
						fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.SelectedCount));
					}
					// The position is converted from model to screen, and lineWidth and
					// lineSpacing are scaled by ToScreenX and ToScreenY to give the box size.
					Point2D position = DiagramRenderer.ModelToScreen(annotation.format);
					PointF2D location = DiagramRenderer.ToFloatPoint(position);
					float boxWidth = DiagramRenderer.ToFloat(DiagramRenderer.ToScreenX(annotation.lineWidth));
					float boxHeight = DiagramRenderer.ToFloat(DiagramRenderer.ToScreenY(annotation.lineSpacing));
					graphics.FillRectangle(fillBrush, location.X, location.Y, boxWidth, boxHeight);
					// The fill is always painted; the border is drawn only when the annotation is
					// visible.
					if (annotation.visible)
					{
						graphics.DrawRectangle(pen, location.X, location.Y, boxWidth, boxHeight);
					}
					SolidBrush textBrush;
					if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
					{
						textBrush = new SolidBrush(Color.Black);
					}
					else if (!highlighted && annotation.link.Length == 0)
					{
						textBrush = new SolidBrush(ValueConverter.ColorFromArgb(model.FourthMax));
					}
					else if (!highlighted && annotation.link.Length > 0)
					{
						textBrush = new SolidBrush(ValueConverter.ColorFromArgb(annotation.color));
					}
					else
					{
						textBrush = new SolidBrush(Color.White);
					}
					RectangleF rect = new RectangleF(location.X, location.Y, boxWidth, boxHeight);
					StringFormat format = new StringFormat();
					// The horizontal alignment comes from the annotation, and the text always
					// starts at the top of the box.
					format.Alignment = annotation.alignment;
					format.LineAlignment = StringAlignment.Near;
					format.Trimming = StringTrimming.None;
					Font labelFont;
					if (annotation.link.Length == 0)
					{
						labelFont = defaultFont;
					}
					else
					{
						labelFont = new Font(annotation.link, annotation.fontSize * scale, (FontStyle)annotation.layer);
					}
					// A locked annotation shows the "<Bitmap>" placeholder, and an empty comment
					// shows "<Label>".
					string text = annotation.comment;
					if (annotation.locked)
					{
						text = Translator.Translate("<Bitmap>");
					}
					else if (annotation.comment.Length == 0)
					{
						text = Translator.Translate("<Label>");
					}
					Font fittedFont = TextFitter.FitFontToRectangle(graphics, labelFont, rect, format, text, 1f);
					TextFitter.DrawFittedText(graphics, text, fittedFont, textBrush, rect, format);
				}
				else
				{
					Point2D position = DiagramRenderer.ModelToScreen(annotation.format);
					PointF2D location = DiagramRenderer.ToFloatPoint(position);
					float boxWidth = DiagramRenderer.ToFloat(DiagramRenderer.ToScreenX(annotation.lineWidth));
					float boxHeight = DiagramRenderer.ToFloat(DiagramRenderer.ToScreenY(annotation.lineSpacing));
					ImageItem image = model.GetLibraryBitmap(annotation.groupIndex);
					image.Draw(graphics, location.X, location.Y, boxWidth, boxHeight, defaultFont);
				}
			}
			else if (annotation.parentIndex == model.CharSpacing)
			{
				Point2D position = DiagramRenderer.ModelToScreen(annotation.format);
				PointF2D location = DiagramRenderer.ToFloatPoint(position);
				// Symbols are 16 units on screen. When printing on a device with a positive DpiX,
				// 16 is divided by DpiX; at 96 dpi that gives about 0.167.
				float symbolSize = DiagramRenderer.ToFloat(16.0);
				if (DiagramRenderer.isPrinting && graphics.DpiX > 0f)
				{
					symbolSize = DiagramRenderer.ToFloat(16.0 / (double)graphics.DpiX);
				}
				// When printing, note symbols are skipped unless ShowNoteSymbols is set, and
				// hyperlink symbols unless ShowHyperlinkSymbols is set. Any non-Text kind other
				// than Note is drawn with the hyperlink symbol.
				if (!DiagramRenderer.isPrinting || StartupSettings.Settings.diagramReportShowNoteSymbols || annotation.kind != Annotation.AnnotationKind.Note)
				{
					if (!DiagramRenderer.isPrinting || StartupSettings.Settings.diagramReportShowHyperlinkSymbols || annotation.kind != Annotation.AnnotationKind.Hyperlink)
					{
						if (annotation.kind == Annotation.AnnotationKind.Note)
						{
							DiagramRenderer.DrawNote(graphics, location.X, location.Y, symbolSize, highlighted);
						}
						else
						{
							DiagramRenderer.DrawHyperlink(graphics, location.X, location.Y, symbolSize, highlighted);
						}
						// Only the actively selected annotation gets a pop-up, placed 18 pixels
						// right of its symbol. The pop-up shows the comment, or a "<Note>" or
						// "<Hyperlink>" placeholder when the comment is empty.
						if (DiagramRenderer.ActiveSelection.Kind == FaultTreeModel.ObjectType.ETLABEL && DiagramRenderer.ActiveSelection.Index == i)
						{
							string text = annotation.comment;
							bool isHyperlink = false;
							if (annotation.kind == Annotation.AnnotationKind.Hyperlink)
							{
								isHyperlink = true;
							}
							if (annotation.comment.Length == 0 && annotation.kind == Annotation.AnnotationKind.Note)
							{
								text = Translator.Translate("<Note>");
							}
							else if (annotation.comment.Length == 0 && annotation.kind == Annotation.AnnotationKind.Hyperlink)
							{
								text = Translator.Translate("<Hyperlink>");
							}
							DiagramRenderer.DrawPopUpNote(width, height, graphics, text, location.X + 18f, location.Y, isHyperlink);
						}
					}
				}
			}
		}
	}
}
