/*
 * Paints the nodes and connections that belong to the current project's root RBD block onto a
 * System.Drawing surface, draws its grid, and builds hover text for an RBD block. DrawNodes and
 * DrawConnectionsRbd each walk the project's node or connection list and skip items whose parent
 * or group is not RootBlockIndex. They convert model coordinates to pixels through ToScreenPoint
 * and ToScreenLength, and draw each item in turn. Both read the shared isPrinting flag and the
 * diagramReportColorDiagrams setting to choose between on-screen colours, colour print and
 * black-on-white print. DrawGridRbd spaces its lines by originX and originY, the same originX that
 * offsets backward connection routes. GetTooltipText only reads project data and analysis results
 * and returns a string.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

internal partial class DiagramRenderer
{
	/// <summary>
	/// Draws each node of the root block as a filled square centred on its Options point. The
	/// node's Weight is drawn inside the square when it is above 1, and its name is drawn below
	/// when ExportFooters is set. Both labels are skipped entirely when the view is zoomed past the
	/// hide-text threshold.
	/// </summary>
	public static void DrawNodes(System.Drawing.Graphics graphics)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		ComponentRecord rootBlock = project.GetRbdBlock(project.RootBlockIndex);
		// The font size shrinks as the root block's Factor grows: with Factor 2 the scale is 0.5.
		// When printing, the scale is further multiplied by ReportDatabaseBuilder.screenDpiX.
		float fontScale = 1f / (float)rootBlock.Factor;
		if (DiagramRenderer.isPrinting)
		{
			fontScale *= ReportDatabaseBuilder.screenDpiX;
		}
		// Project settings supply the font family, base size and style, and the style integer is
		// cast straight to FontStyle. This one font is the starting point that TextFitter shrinks
		// or grows for each label.
		System.Drawing.Font font = new System.Drawing.Font(project.EighthLabel, project.EighthWeight * fontScale, (System.Drawing.FontStyle)project.EighthMin);
		// On screen the labels hide once GetScale exceeds DefaultGridSize. For print the threshold
		// is multiplied by the printer's DpiX, because the print scale is in device units.
		bool hideText = false;
		if (!DiagramRenderer.isPrinting && (double)DiagramRenderer.GetScale() > DiagramRenderer.DefaultGridSize)
		{
			hideText = true;
		}
		else if (DiagramRenderer.isPrinting && (double)DiagramRenderer.GetScale() > DiagramRenderer.DefaultGridSize * (double)graphics.DpiX)
		{
			hideText = true;
		}
		for (int i = 0; i < project.RbdNodeCount(); i++)
		{
			CurveItem node = project.GetRbdNode(i);
			// Only nodes whose ParentId is the root block are drawn, so nodes inside other blocks
			// stay hidden.
			if (node.ParentId != project.RootBlockIndex)
			{
				continue;
			}
			System.Drawing.Pen pen;
			// This pen draws only the square's edges, in white for an enabled node on screen and
			// black otherwise. Enabled nodes on screen actually use selectedPen further down.
			if (node.IsEnabled && !DiagramRenderer.isPrinting)
			{
				pen = DiagramRenderer.CreatePen(System.Drawing.Color.White, 1f);
			}
			else
			{
				pen = DiagramRenderer.CreatePen(System.Drawing.Color.Black, 1f);
			}
			// While a startup is pending and this project is the clipboard's first target, any
			// non-empty node gets a dashed edge. The same test recurs in the fill choice and in
			// DrawConnectionsRbd.
			if (!DiagramRenderer.isPrinting && StartupManager.hasPendingStartup && node.State != FaultTreeModel.ItemKind.Empty && project == StartupManager.clipboard.GetFirstTarget())
			{
				pen.DashStyle = DashStyle.Dash;
			}
			Pen selectedPen = DiagramRenderer.CreatePen(System.Drawing.Color.Red, 1f);
			SolidBrush solidBrush;
			// The fill is chosen in priority order: white for black-on-white print, red for an
			// enabled node on screen, light grey for a pending startup, the node's own SortOrder
			// colour unless it is -1, the project InfoCount colour for Weight above 1, and else
			// the WarningCount colour. For example, a non-enabled on-screen node with SortOrder -1
			// and Weight 3 takes the InfoCount colour.
			if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
			{
				solidBrush = new SolidBrush(System.Drawing.Color.White);
			}
			else if (node.IsEnabled && !DiagramRenderer.isPrinting)
			{
				solidBrush = new SolidBrush(System.Drawing.Color.Red);
			}
			else if (!DiagramRenderer.isPrinting && StartupManager.hasPendingStartup && node.State != FaultTreeModel.ItemKind.Empty && project == StartupManager.clipboard.GetFirstTarget())
			{
				solidBrush = new SolidBrush(System.Drawing.Color.LightGray);
			}
			else if (node.SortOrder != -1)
			{
				solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(node.SortOrder));
			}
			else if (node.Weight > 1)
			{
				solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(project.InfoCount));
			}
			else
			{
				solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(project.WarningCount));
			}
			// Options is the node centre and Scale is half the side length. With Scale 5 the
			// square is ToScreenLength(10) wide, and its corner moves up and left by
			// ToScreenLength(5).
			PointF2D corner = DiagramRenderer.ToScreenPoint(node.Options);
			float halfSize = DiagramRenderer.ToScreenLength(node.Scale);
			float size = DiagramRenderer.ToScreenLength(2.0 * node.Scale);
			corner.X -= halfSize;
			corner.Y -= halfSize;
			graphics.FillRectangle(solidBrush, corner.X, corner.Y, size, size);
			// Only the right and bottom edges are stroked normally, in red for an enabled node on
			// screen. Black-on-white print also adds the top and left edges, because the white
			// fill would otherwise leave those sides invisible.
			if (node.IsEnabled && !DiagramRenderer.isPrinting)
			{
				graphics.DrawLine(selectedPen, corner.X + size, corner.Y, corner.X + size, corner.Y + size);
				graphics.DrawLine(selectedPen, corner.X, corner.Y + size, corner.X + size, corner.Y + size);
			}
			else
			{
				graphics.DrawLine(pen, corner.X + size, corner.Y, corner.X + size, corner.Y + size);
				graphics.DrawLine(pen, corner.X, corner.Y + size, corner.X + size, corner.Y + size);
				if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
				{
					graphics.DrawLine(pen, corner.X, corner.Y, corner.X + size, corner.Y);
					graphics.DrawLine(pen, corner.X, corner.Y, corner.X, corner.Y + size);
				}
			}
			if (hideText)
			{
				continue;
			}
			// The weight text is centred in the square on one line, with a font that TextFitter
			// sizes to the square. Text colour follows the same print/enabled rules as the fill,
			// falling back to the project EighthMax colour.
			if (node.Weight > 1)
			{
				if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
				{
					solidBrush = new SolidBrush(System.Drawing.Color.Black);
				}
				else if (node.IsEnabled && !DiagramRenderer.isPrinting)
				{
					solidBrush = new SolidBrush(System.Drawing.Color.White);
				}
				else
				{
					solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(project.EighthMax));
				}
				System.Drawing.RectangleF rectangleF = new System.Drawing.RectangleF(corner.X, corner.Y, size, size);
				System.Drawing.SizeF sizeF = new System.Drawing.SizeF(size, size);
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.LineAlignment = StringAlignment.Center;
				stringFormat.FormatFlags = StringFormatFlags.NoWrap;
				stringFormat.Trimming = StringTrimming.None;
				System.Drawing.Font baseFont = font;
				string text = node.Weight.ToString();
				System.Drawing.Font fittedFont = TextFitter.FitFontToSize(graphics, baseFont, sizeF, stringFormat, text, 1f);
				graphics.DrawString(text, fittedFont, solidBrush, rectangleF, stringFormat);
			}
			// Names are drawn only when the project's ExportFooters flag is on.
			if (!project.ExportFooters)
			{
				continue;
			}
			string name = node.Name;
			// Name colour is black for black-on-white print and the EighthMax colour for a
			// non-enabled node. Any enabled node gets red, whether printing or not.
			if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
			{
				solidBrush = new SolidBrush(System.Drawing.Color.Black);
			}
			else if (!node.IsEnabled)
			{
				solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(project.EighthMax));
			}
			else
			{
				solidBrush = new SolidBrush(System.Drawing.Color.Red);
			}
			// The name box sits directly under the square, three squares wide and one square high,
			// and starts one square to the left so the text centres under the node.
			System.Drawing.RectangleF nameRectangle = new System.Drawing.RectangleF(corner.X - size, corner.Y + size, 3f * size, size);
			System.Drawing.SizeF nameSize = new System.Drawing.SizeF(3f * size, size);
			StringFormat nameFormat = new StringFormat();
			nameFormat.Alignment = StringAlignment.Center;
			nameFormat.LineAlignment = StringAlignment.Near;
			nameFormat.FormatFlags = StringFormatFlags.NoWrap;
			nameFormat.Trimming = StringTrimming.None;
			System.Drawing.Font nameFont = TextFitter.FitFontToSize(graphics, font, nameSize, nameFormat, name, 1f);
			graphics.DrawString(name, nameFont, solidBrush, nameRectangle, nameFormat);
		}
	}

	/// <summary>
	/// Draws each connection of the root block. A connection is either a straight segment with an
	/// arrow placed along it, or an orthogonal route: four points when the start lies left of the
	/// end, six when it loops back. Endpoints come from the referenced block, repeat block or node,
	/// and the arrowhead is filled only when project.ExportEncrypted is set.
	/// </summary>
	public static void DrawConnectionsRbd(System.Drawing.Graphics graphics)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		double startX = 0.0;
		double startY = 0.0;
		double endX = 0.0;
		double endY = 0.0;
		double startStubX = 0.0;
		double endStubX = 0.0;
		// These sizes are in model units. blockSpacing and arrowOffset position straight-line
		// arrows, arrowSize is the triangle's size, and maxStub caps the first horizontal leg of a
		// forward route.
		double blockSpacing = 100.0;
		double arrowSize = 10.0;
		double arrowOffset = 7.0;
		double maxStub = 25.0;
		// The six points are reused by every connection, first for the route vertices and then
		// overwritten in place for the arrow triangle. The arrow code must therefore read the
		// route values it needs before overwriting them.
		Point2D[] points = new Point2D[6];
		for (int i = 0; i < 6; i++)
		{
			points[i] = new Point2D();
		}
		for (int j = 0; j < project.RbdConnectionCount(); j++)
		{
			SectionLayout connection = project.GetRbdConnection(j);
			if (connection.GroupId != project.RootBlockIndex)
			{
				continue;
			}
			System.Drawing.Pen pen;
			// The pen colour is chosen in priority order: black for black-on-white print, red for
			// an active connection on screen, light grey for a pending startup, the connection's
			// Category colour unless it is -1, and else dark blue.
			if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
			{
				pen = DiagramRenderer.CreatePen(System.Drawing.Color.Black, 1f);
			}
			else if (connection.IsActive && !DiagramRenderer.isPrinting)
			{
				pen = DiagramRenderer.CreatePen(System.Drawing.Color.Red, 1f);
			}
			else if (!DiagramRenderer.isPrinting && StartupManager.hasPendingStartup && connection.Kind != FaultTreeModel.ItemKind.Empty && project == StartupManager.clipboard.GetFirstTarget())
			{
				pen = DiagramRenderer.CreatePen(System.Drawing.Color.LightGray, 1f);
			}
			else if (connection.Category != -1)
			{
				pen = DiagramRenderer.CreatePen(ValueConverter.ColorFromArgb(connection.Category), 1f);
			}
			else
			{
				pen = DiagramRenderer.CreatePen(System.Drawing.Color.DarkBlue, 1f);
			}
			if (!DiagramRenderer.isPrinting && StartupManager.hasPendingStartup && connection.Kind != FaultTreeModel.ItemKind.Empty && project == StartupManager.clipboard.GetFirstTarget())
			{
				pen.DashStyle = DashStyle.Dash;
			}
			SolidBrush solidBrush;
			// The arrow brush follows the same order as the pen, except that the fallback colour
			// comes from project.UndoCount rather than dark blue.
			if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
			{
				solidBrush = new SolidBrush(System.Drawing.Color.Black);
			}
			else if (connection.IsActive && !DiagramRenderer.isPrinting)
			{
				solidBrush = new SolidBrush(System.Drawing.Color.Red);
			}
			else if (!DiagramRenderer.isPrinting && StartupManager.hasPendingStartup && connection.Kind != FaultTreeModel.ItemKind.Empty && project == StartupManager.clipboard.GetFirstTarget())
			{
				solidBrush = new SolidBrush(System.Drawing.Color.LightGray);
			}
			else if (connection.Category != -1)
			{
				solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(connection.Category));
			}
			else
			{
				solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(project.UndoCount));
			}
			// A horizontal connection leaves from the middle of the source's right edge, and other
			// orientations leave from its horizontal centre. Blocks measure from StartRange and
			// repeat blocks from Options, both as top-left corners. Nodes use Options as their
			// centre and Scale as their half-width.
			if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord fromBlock = project.GetRbdBlock(connection.PrimaryReference.Index);
				if (connection.Orientation == SectionLayout.Orientation2.Horizontal)
				{
					startX = fromBlock.StartRange.X + fromBlock.Width;
				}
				else
				{
					startX = fromBlock.StartRange.X + 0.5 * fromBlock.Width;
				}
				startY = fromBlock.StartRange.Y + 0.5 * fromBlock.Height;
				// The stub X records where the route leaves the item. The forward route bends at
				// the midpoint of the two stubs, and the backward route steps out from them by
				// originX.
				startStubX = startX;
			}
			else if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDREPEATBLOCK)
			{
				SeriesItem fromRepeatBlock = project.GetRbdRepeatBlock(connection.PrimaryReference.Index);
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
				CurveItem fromNode = project.GetRbdNode(connection.PrimaryReference.Index);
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
			// A horizontal connection enters the target at the middle of its left edge, or at a
			// node's left side (centre minus Scale).
			if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDBLOCK)
			{
				ComponentRecord toBlock = project.GetRbdBlock(connection.SecondaryReference.Index);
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
				SeriesItem toRepeatBlock = project.GetRbdRepeatBlock(connection.SecondaryReference.Index);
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
				CurveItem toNode = project.GetRbdNode(connection.SecondaryReference.Index);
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
			bool straightLine = false;
			// Diagonal connections are always drawn as one straight segment.
			if (connection.Orientation == SectionLayout.Orientation2.Diagonal)
			{
				straightLine = true;
			}
			// Two nodes joined horizontally get a straight line when they share an X or a Y. When
			// they share an X, the line runs centre to centre, replacing the edge offsets: nodes
			// at (100,50) and (100,150) give a vertical line at x = 100.
			if (connection.Orientation == SectionLayout.Orientation2.Horizontal && connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE && connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE)
			{
				CurveItem firstNode = project.GetRbdNode(connection.PrimaryReference.Index);
				CurveItem secondNode = project.GetRbdNode(connection.SecondaryReference.Index);
				if (firstNode.Options.X == secondNode.Options.X)
				{
					startX = firstNode.Options.X;
					endX = secondNode.Options.X;
					straightLine = true;
				}
				else if (firstNode.Options.Y == secondNode.Options.Y)
				{
					straightLine = true;
				}
			}
			if (straightLine)
			{
				// The arrow position is a fraction t along the line, where 1 is at the start and 0
				// at the end. With distance 200, spacing 100 and offset 7, measure is 143 and t =
				// (50 + 71.5) / 200 ≈ 0.61. A zero-length line gives t = 0 and avoids dividing by
				// zero.
				double measure = (startX - endX) * (startX - endX) + (startY - endY) * (startY - endY);
				double distance = 0.0;
				if (measure != 0.0)
				{
					distance = Math.Sqrt(measure);
				}
				measure = distance - 0.5 * blockSpacing - arrowOffset;
				if (distance > 0.0)
				{
					measure = (0.5 * blockSpacing + 0.5 * measure) / distance;
				}
				else
				{
					measure = 0.0;
				}
				double arrowPosition;
				// A node joined to a block centres the arrow on the part of the line outside the
				// block. If both ends are nodes, or neither is, the arrow goes at the midpoint.
				if (connection.PrimaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE && connection.SecondaryReference.Kind != FaultTreeModel.ObjectType.RBDNODE)
				{
					arrowPosition = measure;
				}
				else if (connection.SecondaryReference.Kind == FaultTreeModel.ObjectType.RBDNODE && connection.PrimaryReference.Kind != FaultTreeModel.ObjectType.RBDNODE)
				{
					arrowPosition = 1.0 - measure;
				}
				else
				{
					arrowPosition = 0.5;
				}
				// The straight segment is converted point by point to screen coordinates and
				// stroked before any arrow is considered.
				points[0].X = startX;
				points[0].Y = startY;
				points[1].X = endX;
				points[1].Y = endY;
				System.Drawing.PointF[] linePoints = new System.Drawing.PointF[2];
				for (int k = 0; k < 2; k++)
				{
					PointF2D screenPoint = DiagramRenderer.ToScreenPoint(points[k]);
					linePoints[k] = new System.Drawing.PointF(screenPoint.X, screenPoint.Y);
				}
				graphics.DrawLines(pen, linePoints);
				if (!project.ExportEncrypted)
				{
					continue;
				}
				// The arrow tip sits at the interpolated fraction of the line. Its two base
				// corners lie arrowSize below the tip and half arrowSize to either side, so before
				// rotation the triangle points toward smaller Y.
				points[0].X = arrowPosition * startX + (1.0 - arrowPosition) * endX;
				points[0].Y = arrowPosition * startY + (1.0 - arrowPosition) * endY;
				points[1].X = points[0].X + 0.5 * arrowSize;
				points[2].X = points[0].X - 0.5 * arrowSize;
				points[1].Y = points[0].Y + arrowSize;
				points[2].Y = points[0].Y + arrowSize;
				// The angle is Atan2(dx, -dy) of the line direction. A line heading straight to
				// the right gives π/2 and one heading toward smaller Y gives 0, and RotatePoints
				// turns the three arrow points by this angle.
				double angle = Math.Atan2(endX - startX, startY - endY);
				Point2D.RotatePoints(3, angle, points);
				System.Drawing.PointF[] arrowPoints = new System.Drawing.PointF[3];
				for (int l = 0; l < 3; l++)
				{
					PointF2D screenPoint = DiagramRenderer.ToScreenPoint(points[l]);
					arrowPoints[l] = new System.Drawing.PointF(screenPoint.X, screenPoint.Y);
				}
				graphics.FillPolygon(solidBrush, arrowPoints);
				continue;
			}
			// Forward route: out from the start horizontally, along a vertical leg, then
			// horizontally into the end. With start X 100 and end X 300 the midpoint of the stubs
			// is 200, but maxStub caps the bend at 125.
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
				System.Drawing.PointF[] forwardPoints = new System.Drawing.PointF[4];
				for (int m = 0; m < 4; m++)
				{
					PointF2D screenPoint = DiagramRenderer.ToScreenPoint(points[m]);
					forwardPoints[m] = new System.Drawing.PointF(screenPoint.X, screenPoint.Y);
				}
				graphics.DrawLines(pen, forwardPoints);
			}
			else
			{
				// Backward route: step right of the start by originX, drop to the midway Y, run
				// left to originX before the end, then move to the end's Y and into it.
				points[0].X = startX;
				points[0].Y = startY;
				points[1].X = startStubX + originX;
				points[1].Y = points[0].Y;
				points[2].X = points[1].X;
				points[2].Y = 0.5 * (startY + endY);
				points[3].X = endStubX - originX;
				points[3].Y = points[2].Y;
				points[4].X = points[3].X;
				points[4].Y = endY;
				points[5].X = endX;
				points[5].Y = endY;
				System.Drawing.PointF[] backwardPoints = new System.Drawing.PointF[6];
				for (int n = 0; n < 6; n++)
				{
					PointF2D screenPoint = DiagramRenderer.ToScreenPoint(points[n]);
					backwardPoints[n] = new System.Drawing.PointF(screenPoint.X, screenPoint.Y);
				}
				graphics.DrawLines(pen, backwardPoints);
			}
			if (!project.ExportEncrypted)
			{
				continue;
			}
			// Which leg carries the forward arrow depends on the vertical jog, which counts only
			// when it is more than 1 unit. A jog toward larger Y places a triangle at the middle
			// of the vertical leg with its tip pointing to larger Y, and a jog toward smaller Y
			// points the other way. With no jog, the arrow sits at the horizontal midpoint of
			// start and end with its tip pointing right.
			if (startX < endX)
			{
				if (points[1].Y < points[2].Y - 1.0)
				{
					points[0].Y = 0.5 * (points[1].Y + points[2].Y);
					points[0].X = points[1].X - 0.5 * arrowSize;
					points[1].Y = points[0].Y;
					points[1].X = points[0].X + arrowSize;
					points[2].Y = points[0].Y + arrowSize;
					points[2].X = points[0].X + 0.5 * arrowSize;
				}
				else if (points[1].Y > points[2].Y + 1.0)
				{
					points[0].Y = 0.5 * (points[1].Y + points[2].Y);
					points[0].X = points[1].X - 0.5 * arrowSize;
					points[1].Y = points[0].Y;
					points[1].X = points[0].X + arrowSize;
					points[2].Y = points[0].Y - arrowSize;
					points[2].X = points[0].X + 0.5 * arrowSize;
				}
				else if (points[0].X < points[3].X - 1.0)
				{
					points[0].X = 0.5 * (points[0].X + points[3].X);
					points[0].Y = points[0].Y - 0.5 * arrowSize;
					points[1].X = points[0].X;
					points[1].Y = points[0].Y + arrowSize;
					points[2].X = points[0].X + arrowSize;
					points[2].Y = points[0].Y + 0.5 * arrowSize;
				}
				else if (points[0].X > points[3].X + 1.0)
				{
					points[0].X = 0.5 * (points[0].X + points[3].X);
					points[0].Y = points[0].Y - 0.5 * arrowSize;
					points[1].X = points[0].X;
					points[1].Y = points[0].Y + arrowSize;
					points[2].X = points[0].X - arrowSize;
					points[2].Y = points[0].Y + 0.5 * arrowSize;
				}
				System.Drawing.PointF[] forwardArrow = new System.Drawing.PointF[3];
				for (int p = 0; p < 3; p++)
				{
					PointF2D screenPoint = DiagramRenderer.ToScreenPoint(points[p]);
					forwardArrow[p] = new System.Drawing.PointF(screenPoint.X, screenPoint.Y);
				}
				graphics.FillPolygon(solidBrush, forwardArrow);
				continue;
			}
			// The backward arrow prefers the long middle leg that runs left, pointing left at its
			// midpoint. If that leg is 1 unit or shorter, the arrow goes on the first vertical leg
			// at the stub X, pointing toward the end's Y.
			if (points[2].X > points[3].X + 1.0)
			{
				points[0].X = 0.5 * (points[2].X + points[3].X);
				points[0].Y = points[2].Y - 0.5 * arrowSize;
				points[1].X = points[0].X;
				points[1].Y = points[0].Y + arrowSize;
				points[2].X = points[0].X - arrowSize;
				points[2].Y = points[0].Y + 0.5 * arrowSize;
			}
			else if (points[1].Y < points[4].Y - 1.0)
			{
				points[0].Y = 0.5 * (points[1].Y + points[4].Y);
				points[0].X = points[1].X - 0.5 * arrowSize;
				points[1].Y = points[0].Y;
				points[1].X = points[0].X + arrowSize;
				points[2].Y = points[0].Y + arrowSize;
				points[2].X = points[0].X + 0.5 * arrowSize;
			}
			else if (points[1].Y > points[4].Y + 1.0)
			{
				points[0].Y = 0.5 * (points[1].Y + points[4].Y);
				points[0].X = points[1].X - 0.5 * arrowSize;
				points[1].Y = points[0].Y;
				points[1].X = points[0].X + arrowSize;
				points[2].Y = points[0].Y - arrowSize;
				points[2].X = points[0].X + 0.5 * arrowSize;
			}
			System.Drawing.PointF[] backwardArrow = new System.Drawing.PointF[3];
			for (int q = 0; q < 3; q++)
			{
				PointF2D screenPoint = DiagramRenderer.ToScreenPoint(points[q]);
				backwardArrow[q] = new System.Drawing.PointF(screenPoint.X, screenPoint.Y);
			}
			graphics.FillPolygon(solidBrush, backwardArrow);
		}
	}

	/// <summary>
	/// Builds hover text for the RBD block at blockIndex. Each part is appended only when its
	/// project flag and the block's state allow it, and a newline goes in only when text already
	/// exists, so the result never starts with one. It can be an empty string.
	/// </summary>
	public static string GetTooltipText(int blockIndex)
	{
		string text = "";
		FaultTreeModel project = StartupManager.GetCurrentProject();
		ComponentRecord block = project.GetRbdBlock(blockIndex);
		RuleGroup failureModel = null;
		// Hidden blocks resolve at most one model: a failure model through Index or a Markov model
		// through ParentIndex, chosen by LinkType, with -1 meaning no link.
		if (!block.IsVisible && block.LinkType == AnalysisState.LinkKind.FailureModel && block.Index != -1)
		{
			failureModel = project.GetFailureModel(block.Index);
		}
		MarkovModel markovModel = null;
		if (!block.IsVisible && block.LinkType == AnalysisState.LinkKind.MarkovModel && block.ParentIndex != -1)
		{
			markovModel = project.GetMarkovModel(block.ParentIndex);
		}
		Block resultBlock = null;
		// For a visible block with ShowSplash, the pseudo gate at the same index is read only when
		// the index is in range. Its Level, unless -1, names a second pseudo gate, and that second
		// gate's Layout supplies the displayed results.
		if (block.IsVisible && project.ShowSplash && blockIndex < project.RbdPseudoGateCount())
		{
			Block lamp = project.GetRbdPseudoGate(blockIndex);
			if (lamp.Level != -1)
			{
				resultBlock = project.GetRbdPseudoGate(lamp.Level);
			}
		}
		BlockGroup blockGroup = null;
		// A hidden block's results come from the pseudo event at the same index, again only when
		// the index is within the pseudo event count.
		if (!block.IsVisible && project.ShowSplash && blockIndex < project.RbdPseudoEventCount())
		{
			blockGroup = project.GetRbdPseudoEvent(blockIndex);
		}
		// The name, and then the Title when ExportMetadata is on and the title is non-empty,
		// appear only for blocks whose Repeat is not -1.
		if (block.Repeat != -1)
		{
			text += block.Name;
			if (project.ExportMetadata && block.Title.Length > 0)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text += block.Title;
			}
		}
		// Parallel and Standby states add the translated "True" or "False" text, and all model
		// lines below require the Normal state instead.
		if (block.State == AnalysisState.EventState.Parallel)
		{
			if (text.Length > 0)
			{
				text += "\n";
			}
			text += Translator.Translate("True");
		}
		else if (block.State == AnalysisState.EventState.Standby)
		{
			if (text.Length > 0)
			{
				text += "\n";
			}
			text += Translator.Translate("False");
		}
		if (project.ExportHeaders && block.Code.Length > 0)
		{
			if (text.Length > 0)
			{
				text += "\n";
			}
			text += block.Code;
		}
		// With AllowStack, the model name is shown, preferring the failure model over the Markov
		// model.
		if (block.State == AnalysisState.EventState.Normal && project.AllowStack)
		{
			if (failureModel != null)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text += failureModel.Name;
			}
			else if (markovModel != null)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text += markovModel.Name;
			}
		}
		if (block.State == AnalysisState.EventState.Normal && project.AllowFloat && block.Level != -1)
		{
			ComponentSpec ccfModel = project.GetCcfModel(block.Level);
			if (text.Length > 0)
			{
				text += "\n";
			}
			text += ccfModel.Name;
		}
		// With AllowNesting, a failure model adds its formatted parameters. A Markov model instead
		// adds Q, interpolated from its curve at project.Height.
		if (block.State == AnalysisState.EventState.Normal && project.AllowNesting)
		{
			if (failureModel != null)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text += failureModel.Settings.FormatParameters(false);
			}
			else if (markovModel != null)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				MarkovRate rate = AnalysisState.InterpolateCurvePoint(project, block.ParentIndex, project.Height);
				text = text + Translator.Translate("Q") + "=" + ValueConverter.FormatNumber(rate.Numerator);
			}
		}
		// The repair summary shares the parameter line, joined by a space, when AllowNesting is
		// also on. Otherwise it starts a new line: with both flags the text ends like "params
		// repair" on one line.
		if (block.State == AnalysisState.EventState.Normal && project.AllowReorder && failureModel != null)
		{
			if (text.Length > 0 && !project.AllowNesting)
			{
				text += "\n";
			}
			else if (text.Length > 0 && project.AllowNesting)
			{
				text += " ";
			}
			text += failureModel.Settings.FormatRepairSummary();
		}
		if (block.State == AnalysisState.EventState.Normal && project.AllowResizing && block.Level != -1)
		{
			ComponentSpec ccfSpec = project.GetCcfModel(block.Level);
			if (text.Length > 0)
			{
				text += "\n";
			}
			text += ccfSpec.GetDisplayText();
		}
		// Hidden blocks show pseudo-event importance according to ImportanceDisplay, and visible
		// blocks show result-gate values according to ResultDisplay. An enum value not listed in
		// either chain adds nothing.
		if (!block.IsVisible && block.State == AnalysisState.EventState.Normal && project.ShowSplash && blockGroup != null)
		{
			if (project.ImportanceDisplay == DiagramRenderer.ImportanceMeasure.Value1)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("Q") + "=" + ValueConverter.FormatNumberWithSettings(blockGroup.Probability, true);
			}
			else if (project.ImportanceDisplay == DiagramRenderer.ImportanceMeasure.Value2)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("w") + "=" + ValueConverter.FormatNumberWithSettings(blockGroup.Value, true);
			}
			else if (project.ImportanceDisplay == DiagramRenderer.ImportanceMeasure.Value3)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("Q") + "=" + ValueConverter.FormatNumberWithSettings(blockGroup.Probability, true) + " " + Translator.Translate("w") + "=" + ValueConverter.FormatNumberWithSettings(blockGroup.Value, true);
			}
		}
		else if (block.IsVisible && project.ShowSplash && resultBlock != null)
		{
			if (project.ResultDisplay == DiagramRenderer.GridMode.Value1)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("Q") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Unavailability, true);
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value2)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("Q/T") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.UnavailabilityPerTime, true);
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value12)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("Qm") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.MeanUnavailability, true);
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value13)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("F") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.ExpectedFailures, true);
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value3)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("w") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.FailureFrequency, true);
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value5)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("ZENDELOR") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.ConditionalFailureIntensity, true);
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value4)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("Q") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Unavailability, true) + " " + Translator.Translate("w") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.FailureFrequency, true);
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value6)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				text = text + Translator.Translate("RRF") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.UnavailabilityReciprocal, true);
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value7)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				// A time quantity that is zero or negative is shown as the translated "<NC>"
				// instead of a number; for example, Mttf 0 yields MTTF=<NC>.
				if (resultBlock.Layout.Mttf > 0.0)
				{
					text = text + Translator.Translate("MTTF") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Mttf, true);
				}
				else
				{
					text = text + Translator.Translate("MTTF") + "=" + Translator.Translate("<NC>");
				}
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value8)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				if (resultBlock.Layout.Mtbf > 0.0)
				{
					text = text + Translator.Translate("MTBF") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Mtbf, true);
				}
				else
				{
					text = text + Translator.Translate("MTBF") + "=" + Translator.Translate("<NC>");
				}
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value10)
			{
				// In the paired displays each value falls back to "<NC>" on its own, so one can be
				// numeric while the other is not.
				if (text.Length > 0)
				{
					text += "\n";
				}
				string mttfText = Translator.Translate("<NC>");
				if (resultBlock.Layout.Mttf > 0.0)
				{
					mttfText = ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Mttf, true);
				}
				string mttrText = Translator.Translate("<NC>");
				if (resultBlock.Layout.Mttr > 0.0)
				{
					mttrText = ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Mttr, true);
				}
				text = text + Translator.Translate("MTTF") + "=" + mttfText + " " + Translator.Translate("MTTR") + "=" + mttrText;
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value11)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				string mtbfText = Translator.Translate("<NC>");
				if (resultBlock.Layout.Mtbf > 0.0)
				{
					mtbfText = ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Mtbf, true);
				}
				string repairText = Translator.Translate("<NC>");
				if (resultBlock.Layout.Mttr > 0.0)
				{
					repairText = ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Mttr, true);
				}
				text = text + Translator.Translate("MTBF") + "=" + mtbfText + " " + Translator.Translate("MTTR") + "=" + repairText;
			}
			else if (project.ResultDisplay == DiagramRenderer.GridMode.Value9)
			{
				if (text.Length > 0)
				{
					text += "\n";
				}
				if (resultBlock.Layout.Mttr > 0.0)
				{
					text = text + Translator.Translate("MTTR") + "=" + ValueConverter.FormatNumberWithSettings(resultBlock.Layout.Mttr, true);
				}
				else
				{
					text = text + Translator.Translate("MTTR") + "=" + Translator.Translate("<NC>");
				}
			}
		}
		// The HFT line is added for hidden blocks whose CountClass is set, when both ExportImages
		// and ShowSplash are on.
		if (!block.IsVisible && block.CountClass != AnalysisState.ClassCount.NotSet && project.ExportImages && project.ShowSplash)
		{
			if (text.Length > 0)
			{
				text += "\n";
			}
			text = text + Translator.Translate("HFT") + "=" + AnalysisState.ClassCountLabel(block.CountClass);
		}
		return text;
	}

	/// <summary>
	/// Draws light grey grid lines across a width × height pixel area. The grid starts at the
	/// snapped model point under the top-left pixel and steps by originX and originY, and each line
	/// runs one pixel past the far edge.
	/// </summary>
	public static void DrawGridRbd(float width, float height, System.Drawing.Graphics graphics)
	{
		StartupManager.GetCurrentProject();
		Pen pen = DiagramRenderer.CreatePen(System.Drawing.Color.LightGray, 1f);
		PointF2D screenPoint = new PointF2D(0f, 0f);
		Point2D topLeft = DiagramRenderer.ToSnappedModelPoint(screenPoint);
		screenPoint.X = width;
		screenPoint.Y = height;
		Point2D bottomRight = DiagramRenderer.ToSnappedModelPoint(screenPoint);
		// The span is truncated to whole steps, plus one line for the start. With a left edge at
		// 0, a right edge at 950 and originX 100, ten columns are drawn at 0 through 900.
		int columnCount = (int)((bottomRight.X - topLeft.X) / DiagramRenderer.originX) + 1;
		int rowCount = (int)((bottomRight.Y - topLeft.Y) / DiagramRenderer.originY) + 1;
		Point2D gridPoint = new Point2D();
		for (int i = 0; i < columnCount; i++)
		{
			gridPoint.X = topLeft.X + (double)i * DiagramRenderer.originX;
			gridPoint.Y = topLeft.Y;
			screenPoint = DiagramRenderer.ToScreenPoint(gridPoint);
			graphics.DrawLine(pen, screenPoint.X, 0f, screenPoint.X, height + 1f);
		}
		for (int j = 0; j < rowCount; j++)
		{
			gridPoint.X = topLeft.X;
			gridPoint.Y = topLeft.Y + (double)j * DiagramRenderer.originY;
			screenPoint = DiagramRenderer.ToScreenPoint(gridPoint);
			graphics.DrawLine(pen, 0f, screenPoint.Y, width + 1f, screenPoint.Y);
		}
	}
}
