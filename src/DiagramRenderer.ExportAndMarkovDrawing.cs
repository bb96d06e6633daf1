/*
 * Exports the active module's diagram as an enhanced metafile, either to the clipboard, to one
 * file, or to one file per report page. It also supplies report option labels, writes "pagelink"
 * metafile comments that mark where linked page numbers sit, and draws Markov diagrams with states
 * as ellipses and transitions as lines or Bezier curves with arrowheads. The export methods share
 * a fixed order: set the ReportDatabaseBuilder page size, create the metafile on a measurement
 * device context, scale and optionally rotate, then draw with DiagramRenderer.AutoFit true and
 * reset it afterwards. In the Markov drawing, connections are drawn before nodes, so state
 * ellipses paint over the line ends. All drawing reads the static isPrinting flag to choose
 * between screen and print output.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using Calbezo.Reporting;

internal partial class DiagramRenderer
{
	/// <summary>
	/// Returns false when the active module is not RBD, fault tree, event tree or Markov, or when
	/// that module's diagram index is -1. Otherwise it records the diagram into an XMetaFile framed
	/// by the configured page width and height, places it on the clipboard and returns true.
	/// </summary>
	public static bool CopyDiagramToClipboard() {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.RBD && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Markov)
        {
            return false;
        }
        // Each module keeps its diagram index in a different project property, and -1 in that
        // property means there is no diagram to export.
        if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD && project.RootBlockIndex == -1)
        {
            return false;
        }
        if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree && project.RootGateIndex == -1)
        {
            return false;
        }
        if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree && project.CharSpacing == -1)
        {
            return false;
        }
        if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov && project.BlockCount == -1)
        {
            return false;
        }
        // The measurement graphics only supplies the reference device context for creating the
        // metafile. Its handle is released and the graphics disposed as soon as the metafile
        // exists.
        Graphics graphics = ReportDatabaseBuilder.CreateMeasurementGraphics();
        // The page size is set before drawing so that DrawDiagramPage lays the diagram out on the
        // metafile page rather than on a size left over from an earlier call.
        ReportDatabaseBuilder.SetPageSize((float)StartupSettings.Settings.metafilePageWidth, (float)StartupSettings.Settings.metafilePageHeight);
        XMetaFile xmetaFile = new XMetaFile(graphics.GetHdc(), new RectangleF(0f, 0f, (float)StartupSettings.Settings.metafilePageWidth, (float)StartupSettings.Settings.metafilePageHeight));
        graphics.ReleaseHdc();
        graphics.Dispose();
        Graphics metafileGraphics = Graphics.FromImage(xmetaFile.Metafile);
        // This maps the drawing units to the picture's own resolution. For example, a resolution
        // of 96 on a graphics with DpiX 120 scales x by 0.8, which keeps the diagram inside the
        // frame.
        metafileGraphics.ScaleTransform(xmetaFile.Metafile.HorizontalResolution / metafileGraphics.DpiX, xmetaFile.Metafile.VerticalResolution / metafileGraphics.DpiY);
        // For rotated output, ApplyRotation receives the height and width swapped, because the
        // drawing is turned onto a page of the other orientation.
        if (StartupSettings.Settings.diagramReportRotationSetting != ReliabilityWorkbench.ApplicationSettings.ReportRotationSetting.NOROTATION)
        {
            ReportDatabaseBuilder.ApplyRotation(metafileGraphics, (float)StartupSettings.Settings.metafilePageHeight, (float)StartupSettings.Settings.metafilePageWidth);
        }
        // The page holds the module's diagram category and root index. Each guard above has
        // already rejected a -1 index, so one of the four branches always assigns it.
        DiagramPage page = null;
        if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
        {
            page = new DiagramPage(DiagramPage.DiagramCategory.Rbds, project.RootBlockIndex, -1);
        }
        else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
        {
            page = new DiagramPage(DiagramPage.DiagramCategory.FaultTrees, project.RootGateIndex, -1);
        }
        else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
        {
            page = new DiagramPage(DiagramPage.DiagramCategory.EventTrees, project.CharSpacing, -1);
        }
        else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
        {
            page = new DiagramPage(DiagramPage.DiagramCategory.MarkovModels, project.BlockCount, -1);
        }
        // AutoFit is on only while this page is drawn and is switched off again before the method
        // returns.
        DiagramRenderer.AutoFit = true;
        if (StartupSettings.Settings.diagramReportRotationSetting == ReliabilityWorkbench.ApplicationSettings.ReportRotationSetting.NOROTATION)
        {
            ReportDatabaseBuilder.DrawDiagramPage(metafileGraphics, page, -1);
        }
        else
        {
            // When rotating, the page size is swapped for the draw and then restored. For example,
            // an 11 by 8.5 page is laid out as 8.5 by 11 and set back to 11 by 8.5 for later
            // callers.
            ReportDatabaseBuilder.SetPageSize((float)StartupSettings.Settings.metafilePageHeight, (float)StartupSettings.Settings.metafilePageWidth);
            ReportDatabaseBuilder.DrawDiagramPage(metafileGraphics, page, -1);
            ReportDatabaseBuilder.SetPageSize((float)StartupSettings.Settings.metafilePageWidth, (float)StartupSettings.Settings.metafilePageHeight);
        }
        DiagramRenderer.AutoFit = false;
        // In GDI+ the metafile recording is completed when its Graphics is disposed, so this must
        // come before the copy.
        metafileGraphics.Dispose();
        xmetaFile.CopyToClipboard(IntPtr.Zero);
        xmetaFile.Dispose();
        return true;
    }

    /// <summary>
    /// Performs the same checks and drawing as CopyDiagramToClipboard but writes an EMF-only file
    /// at path. It also clears the background to white first, and its frame rectangle is in inches,
    /// so the page settings are read as inches here.
    /// </summary>
    public static bool SaveDiagramAsMetafile(string path) {
        FaultTreeModel project = StartupManager.GetCurrentProject();
        if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.RBD && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Markov)
        {
            return false;
        }
        if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD && project.RootBlockIndex == -1)
        {
            return false;
        }
        if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree && project.RootGateIndex == -1)
        {
            return false;
        }
        if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree && project.CharSpacing == -1)
        {
            return false;
        }
        if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov && project.BlockCount == -1)
        {
            return false;
        }
        // As in the clipboard export, this graphics is needed only while the metafile is being
        // created.
        Graphics graphics = ReportDatabaseBuilder.CreateMeasurementGraphics();
        ReportDatabaseBuilder.SetPageSize((float)StartupSettings.Settings.metafilePageWidth, (float)StartupSettings.Settings.metafilePageHeight);
        // MetafileFrameUnit.Inch makes a 11 by 8.5 setting an 11 by 8.5 inch frame.
        Metafile metafile = new Metafile(path, graphics.GetHdc(), new RectangleF(0f, 0f, (float)StartupSettings.Settings.metafilePageWidth, (float)StartupSettings.Settings.metafilePageHeight), MetafileFrameUnit.Inch, EmfType.EmfOnly);
        graphics.ReleaseHdc();
        graphics.Dispose();
        Graphics metafileGraphics = Graphics.FromImage(metafile);
        metafileGraphics.Clear(Color.White);
        // The scale is the ratio of the file's DPI to the drawing graphics' DPI, taken from the
        // header. A 96 DPI header on a 96 DPI graphics gives a scale of 1.
        MetafileHeader metafileHeader = metafile.GetMetafileHeader();
        metafileGraphics.ScaleTransform(metafileHeader.DpiX / metafileGraphics.DpiX, metafileHeader.DpiY / metafileGraphics.DpiY);
        if (StartupSettings.Settings.diagramReportRotationSetting != ReliabilityWorkbench.ApplicationSettings.ReportRotationSetting.NOROTATION)
        {
            ReportDatabaseBuilder.ApplyRotation(metafileGraphics, (float)StartupSettings.Settings.metafilePageHeight, (float)StartupSettings.Settings.metafilePageWidth);
        }
        DiagramPage page = null;
        if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
        {
            page = new DiagramPage(DiagramPage.DiagramCategory.Rbds, project.RootBlockIndex, -1);
        }
        else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
        {
            page = new DiagramPage(DiagramPage.DiagramCategory.FaultTrees, project.RootGateIndex, -1);
        }
        else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
        {
            page = new DiagramPage(DiagramPage.DiagramCategory.EventTrees, project.CharSpacing, -1);
        }
        else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
        {
            page = new DiagramPage(DiagramPage.DiagramCategory.MarkovModels, project.BlockCount, -1);
        }
        DiagramRenderer.AutoFit = true;
        if (StartupSettings.Settings.diagramReportRotationSetting == ReliabilityWorkbench.ApplicationSettings.ReportRotationSetting.NOROTATION)
        {
            ReportDatabaseBuilder.DrawDiagramPage(metafileGraphics, page, -1);
        }
        else
        {
            ReportDatabaseBuilder.SetPageSize((float)StartupSettings.Settings.metafilePageHeight, (float)StartupSettings.Settings.metafilePageWidth);
            ReportDatabaseBuilder.DrawDiagramPage(metafileGraphics, page, -1);
            ReportDatabaseBuilder.SetPageSize((float)StartupSettings.Settings.metafilePageWidth, (float)StartupSettings.Settings.metafilePageHeight);
        }
        // Pending drawing is flushed before the graphics and metafile are disposed, and disposing
        // the metafile closes the file.
        metafileGraphics.Flush();
        DiagramRenderer.AutoFit = false;
        metafileGraphics.Dispose();
        metafile.Dispose();
        return true;
    }

    /// <summary>
    /// Writes one EMF file per page returned by BuildDiagramPages for the active module, and
    /// returns false if the module is not one of the four diagram modules or there are no pages.
    /// For path out\diag.emf, page 3 is written to out\diag_ followed by the module code, the
    /// number 3 and .emf.
    /// </summary>
    public static bool SaveDiagramPagesAsMetafiles(string path)
	{
		// The returned project is not used.
		StartupManager.GetCurrentProject();
		if (ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.RBD && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Fault_Tree && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Event_Tree && ModuleLicense.GetActiveModule() != ModuleLicense.ModuleKind.Markov)
		{
			return false;
		}
		// The shared category list is reset so that only the active module's category number, 1 to
		// 4, is in it when BuildDiagramPages is called.
		ReportDatabaseBuilder.diagramCategoryIndexes.Clear();
		if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.RBD)
		{
			ReportDatabaseBuilder.diagramCategoryIndexes.Add(1);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Fault_Tree)
		{
			ReportDatabaseBuilder.diagramCategoryIndexes.Add(2);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Event_Tree)
		{
			ReportDatabaseBuilder.diagramCategoryIndexes.Add(3);
		}
		else if (ModuleLicense.GetActiveModule() == ModuleLicense.ModuleKind.Markov)
		{
			ReportDatabaseBuilder.diagramCategoryIndexes.Add(4);
		}
		// The pages come from the category list filled just above.
		DiagramPage[] pages = ReportDatabaseBuilder.BuildDiagramPages();
		if (pages.Length == 0)
		{
			return false;
		}
		Graphics graphics = ReportDatabaseBuilder.CreateMeasurementGraphics();
		// A single device context serves as the reference for every page's metafile and is
		// released only after the loop ends.
		IntPtr hdc = graphics.GetHdc();
		for (int i = 0; i < pages.Length; i++)
		{
			// The size is set again on each pass, so every page starts from the unrotated width by
			// height.
			ReportDatabaseBuilder.SetPageSize((float)StartupSettings.Settings.metafilePageWidth, (float)StartupSettings.Settings.metafilePageHeight);
			// File numbering starts at 1, while the array index starts at 0.
			int pageNumber = i + 1;
			string directory = Path.GetDirectoryName(path);
			string fileName = directory + "\\" + Path.GetFileNameWithoutExtension(path) + "_" + ModuleLicense.GetModuleCode(ModuleLicense.GetActiveModule()) + pageNumber.ToString() + Path.GetExtension(path);
			// Each page gets its own EMF-only file, with the frame in inches as in
			// SaveDiagramAsMetafile.
			Metafile metafile = new Metafile(fileName, hdc, new RectangleF(0f, 0f, (float)StartupSettings.Settings.metafilePageWidth, (float)StartupSettings.Settings.metafilePageHeight), MetafileFrameUnit.Inch, EmfType.EmfOnly);
			Graphics metafileGraphics = Graphics.FromImage(metafile);
			metafileGraphics.Clear(Color.White);
			MetafileHeader metafileHeader = metafile.GetMetafileHeader();
			metafileGraphics.ScaleTransform(metafileHeader.DpiX / metafileGraphics.DpiX, metafileHeader.DpiY / metafileGraphics.DpiY);
			if (StartupSettings.Settings.diagramReportRotationSetting != ReliabilityWorkbench.ApplicationSettings.ReportRotationSetting.NOROTATION)
			{
				ReportDatabaseBuilder.ApplyRotation(metafileGraphics, (float)StartupSettings.Settings.metafilePageHeight, (float)StartupSettings.Settings.metafilePageWidth);
			}
			DiagramPage page = pages[i];
			// As in the single-file export, AutoFit is on only for this page's draw.
			DiagramRenderer.AutoFit = true;
			if (StartupSettings.Settings.diagramReportRotationSetting == ReliabilityWorkbench.ApplicationSettings.ReportRotationSetting.NOROTATION)
			{
				ReportDatabaseBuilder.DrawDiagramPage(metafileGraphics, page, -1);
			}
			else
			{
				ReportDatabaseBuilder.SetPageSize((float)StartupSettings.Settings.metafilePageHeight, (float)StartupSettings.Settings.metafilePageWidth);
				ReportDatabaseBuilder.DrawDiagramPage(metafileGraphics, page, -1);
				ReportDatabaseBuilder.SetPageSize((float)StartupSettings.Settings.metafilePageWidth, (float)StartupSettings.Settings.metafilePageHeight);
			}
			metafileGraphics.Flush();
			DiagramRenderer.AutoFit = false;
			metafileGraphics.Dispose();
			// Disposing the metafile closes this page's file before the next page is created.
			metafile.Dispose();
		}
		graphics.ReleaseHdc();
		graphics.Dispose();
		return true;
	}

	/// <summary>
	/// Calls the four DiagramRenderer reset and clear methods in a fixed order.
	/// </summary>
	public static void ResetReportState()
	{
		DiagramRenderer.ResetSelectionFlags();
		DiagramRenderer.ClearMarkovSelection();
		DiagramRenderer.ResetSelection();
		DiagramRenderer.ClearSelection();
	}
	
	/// <summary>
	/// Fourteen matches the GridMode values Value0 through Value13 that GetMeasureLabel names.
	/// </summary>
	public static int GetReportOptionCount()
	{
		return 14;
	}
	
	/// <summary>
	/// Maps a grid mode to its translated caption. A mode not listed returns an empty string, which
	/// is not translated.
	/// </summary>
	public static string GetMeasureLabel(DiagramRenderer.GridMode mode)
	{
		if (mode == DiagramRenderer.GridMode.Value1)
		{
			return Translator.Translate("Unavailability");
		}
		if (mode == DiagramRenderer.GridMode.Value3)
		{
			return Translator.Translate("Frequency");
		}
		if (mode == DiagramRenderer.GridMode.Value4)
		{
			return Translator.Translate("Unavailability and frequency");
		}
		if (mode == DiagramRenderer.GridMode.Value6)
		{
			return Translator.Translate("Risk reduction factor");
		}
		if (mode == DiagramRenderer.GridMode.Value7)
		{
			return Translator.Translate("MTTF");
		}
		if (mode == DiagramRenderer.GridMode.Value9)
		{
			return Translator.Translate("MTTR");
		}
		if (mode == DiagramRenderer.GridMode.Value10)
		{
			return Translator.Translate("MTTF and MTTR");
		}
		if (mode == DiagramRenderer.GridMode.Value2)
		{
			return Translator.Translate("Q/T");
		}
		if (mode == DiagramRenderer.GridMode.Value5)
		{
			return Translator.Translate("ZENDELOR");
		}
		if (mode == DiagramRenderer.GridMode.Value8)
		{
			return Translator.Translate("MTBF");
		}
		if (mode == DiagramRenderer.GridMode.Value11)
		{
			return Translator.Translate("MTBF and MTTR");
		}
		if (mode == DiagramRenderer.GridMode.Value12)
		{
			return Translator.Translate("Mean unavailability");
		}
		if (mode == DiagramRenderer.GridMode.Value13)
		{
			return Translator.Translate("Unreliability");
		}
		if (mode == DiagramRenderer.GridMode.Value0)
		{
			return Translator.Translate("Off");
		}
		return "";
	}
	
	/// <summary>
	/// Four matches the ImportanceMeasure values Value0 through Value3 that GetResultLabel names.
	/// </summary>
	public static int GetLabelOptionCount()
	{
		return 4;
	}

	/// <summary>
	/// Maps an importance measure to its translated caption, or an empty string when the measure is
	/// not listed.
	/// </summary>
	public static string GetResultLabel(DiagramRenderer.ImportanceMeasure measure)
	{
		if (measure == DiagramRenderer.ImportanceMeasure.Value1)
		{
			return Translator.Translate("Unavailability");
		}
		
		if (measure == DiagramRenderer.ImportanceMeasure.Value2)
		{
			return Translator.Translate("Frequency");
		}
		
		if (measure == DiagramRenderer.ImportanceMeasure.Value3)
		{
			return Translator.Translate("Unavailability and frequency");
		}
		
		if (measure == DiagramRenderer.ImportanceMeasure.Value0)
		{
			return Translator.Translate("Off");
		}
		
		return "";
	}
	
	/// <summary>
	/// Adds one metafile comment that marks the box of text as a link to a report page, unless PDF
	/// page links are turned off in the settings. The box is the measured size of the text, wrapped
	/// to width and placed inside the left, top, width and height rectangle according to the
	/// centring flags.
	/// </summary>
	public static void AddPageLinkComment(System.Drawing.Graphics graphics, int targetPage, string text, System.Drawing.Font font, float left, float top, float width, float height, System.Drawing.StringFormat stringFormat)
	{
		if (StartupSettings.Settings.reportDisablePdfPageLinks) {
			return;
		}
		
		// The page is counted from the report's start page. For example, a target of 12 with a
		// start page of 10 gives page 3.
		int page = targetPage - StartupSettings.Settings.diagramReportStartPage + 1;
		
		SizeF sizeF = graphics.MeasureString(text, font, (int)width, stringFormat);
		
		float x = left;
		float y = top;
		
		// Only centre alignment moves the box. For example, with left 10, width 100 and a measured
		// width of 40, x becomes 10 + 0.5 × 60 = 40. Any other alignment leaves x at left, and the
		// same applies to y.
		if (stringFormat.Alignment == StringAlignment.Center)
		{
			x = left + 0.5f * (width - sizeF.Width);
		}
		if (stringFormat.LineAlignment == StringAlignment.Center)
		{
			y = top + 0.5f * (height - sizeF.Height);
		}
		
		// The comment is "pagelink", the page and the box's x, y, width and height, joined by
		// colons with two decimals each. The numbers are formatted with the current culture, so
		// its decimal separator appears in them.
		string str_pagelink = "pagelink:" + page + ":" + x.ToString("0.00") + ":" + y.ToString("0.00") + ":" + sizeF.Width.ToString("0.00") + ":" + sizeF.Height.ToString("0.00");
		graphics.AddMetafileComment(System.Text.Encoding.UTF8.GetBytes(str_pagelink));
	}
	
/// <summary>
/// Finds each run of digits in text from startIndex onward and writes one pagelink comment per run,
/// reading the digits as a page number taken relative to the report's start page. Each link box
/// starts where the previous link ended and stretches to the measured end of its own digits.
/// </summary>
public static void AddPageLinksForText(System.Drawing.Graphics graphics, string text, System.Drawing.Font font, float left, float top, float width, float height, System.Drawing.StringFormat stringFormat, int startIndex)
{
    if (StartupSettings.Settings.reportDisablePdfPageLinks) {
        return;
    }
    
    SizeF sizeF = graphics.MeasureString(text, font, (int)width, stringFormat);
    
    float x = left;
    float y = top;
    
    if (stringFormat.Alignment == StringAlignment.Center)
    {
        x = left + 0.5f * (width - sizeF.Width);
    }
    if (stringFormat.LineAlignment == StringAlignment.Center)
    {
        y = top + 0.5f * (height - sizeF.Height);
    }
    
    // x_word holds the measured width of the text up to the end of the previous number, and it
    // stays 0 until the first number ends.
    float x_word = 0f;
    string str_number_only = "";
    char[] characters = text.ToCharArray();
    // The loop runs to one index past the end so that a number at the very end of the text is
    // still written out on that final pass.
    for (int i = startIndex; i <= characters.Length; i++)
    {
        // The i < Length check stops the final pass from reading past the end of the array.
        if (i < characters.Length && characters[i] >= '0' && characters[i] <= '9')
        {
            str_number_only += characters[i].ToString();
        }
        else if (str_number_only.Length > 0)
        {
            // The page is computed as in AddPageLinkComment. For example, digits "15" with a start
            // page of 10 give 6.
            int page_number = ValueConverter.ParseInt(str_number_only) - StartupSettings.Settings.diagramReportStartPage + 1;
            // The width is measured from the start of the text to the end of this number, so the
            // box runs from the previous number's end to here. For "See 12, 15", the first box
            // covers "See 12" and the second covers ", 15".
            string str3 = text.Substring(0, i);
            SizeF measuredString_2 = graphics.MeasureString(str3, font, (int)width, stringFormat);
            string str_pagelink = "pagelink:" + page_number + ":" + (x + x_word).ToString("0.00") + ":" + y.ToString("0.00") + ":" + (measuredString_2.Width - x_word).ToString("0.00") + ":" + measuredString_2.Height.ToString("0.00");
            graphics.AddMetafileComment(System.Text.Encoding.UTF8.GetBytes(str_pagelink));
            // Later boxes start from the end of this number.
            x_word = measuredString_2.Width;
            str_number_only = "";
        }
    }
}
	
	/// <summary>
	/// Draws the active Markov diagram. On screen it paints a white background first. It then
	/// returns if there is no Markov model index (BlockCount is -1), otherwise it draws the
	/// optional grid, the connections and the states, and finally the screen-only overlays.
	/// </summary>
	public static void DrawDiagramMarkov(float width, float height, System.Drawing.Graphics graphics)
	{
		FaultTreeModel reliabilityBlockPropertiesData = StartupManager.GetCurrentProject();
		System.Drawing.SolidBrush solidBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
		// Printed output gets no background fill, so the page's own background shows through.
		if (!DiagramRenderer.isPrinting)
		{
			graphics.FillRectangle(solidBrush, 0f, 0f, width, height);
		}
		if (reliabilityBlockPropertiesData.BlockCount == -1)
		{
			return;
		}
		// The grid is drawn only on screen and only when the project's ExportCompressed flag is
		// set.
		if (reliabilityBlockPropertiesData.ExportCompressed && !DiagramRenderer.isPrinting)
		{
			DrawGridMarkov(width, height, graphics);
		}
		// Connections go first so that the state ellipses drawn next cover the line ends at state
		// centres.
		DiagramRenderer.DrawConnections(graphics);
		DiagramRenderer.DrawNodes(graphics, width, height);
		// Selection handles, the rubber band, the drag guide and the scroll bar update apply only
		// to interactive display.
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.DrawSelectionHandles(graphics);
		}
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.DrawRubberBand(graphics);
		}
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.DrawDragGuideMarkov(graphics);
		}
		if (!DiagramRenderer.isPrinting)
		{
			DiagramRenderer.UpdateScrollBarsMarkov();
		}
	}

	/// <summary>
	/// Draws each state of the active Markov model as a filled ellipse with an optional corner
	/// marker, and draws its name and state label unless zoom has passed the limit.
	/// </summary>
	public static void DrawNodes(System.Drawing.Graphics graphics, float width, float height)
	{
		FaultTreeModel reliabilityBlockPropertiesData = StartupManager.GetCurrentProject();
		bool showLabelAndAnnotation = false;
		// When printing, the zoom is compared with MaxZoom2 multiplied by the device DpiX. When
		// the flag ends up true, the text of the states is skipped.
		if (!DiagramRenderer.isPrinting && DiagramRenderer.GetZoom() > DiagramRenderer.MaxZoom2)
		{
			showLabelAndAnnotation = true;
		}
		else if (DiagramRenderer.isPrinting && DiagramRenderer.GetZoom() > DiagramRenderer.MaxZoom2 * (double)graphics.DpiX)
		{
			showLabelAndAnnotation = true;
		}
		MarkovModel MarkovDiagramData = reliabilityBlockPropertiesData.GetMarkovModel(reliabilityBlockPropertiesData.BlockCount);
		// Validate is called before the state count is read.
		MarkovDiagramData.Validate();
		
		int numberOfMarkovDiagramElements = MarkovDiagramData.GetStateCount();
		
		double zoom = MarkovDiagramData.Scale;
		// Font sizes are divided by the model's Scale, and when printing they are also multiplied
		// by the screen DPI. For example, a size 10 font at Scale 2 on screen becomes 5.
		float fontScale = 1f / (float)zoom;
		
		if (DiagramRenderer.isPrinting)
		{
			fontScale *= ReportDatabaseBuilder.screenDpiX;
		}
		
		Font labelFont = new Font(reliabilityBlockPropertiesData.TwelfthLabel, reliabilityBlockPropertiesData.TwelfthWeight * fontScale, (FontStyle)reliabilityBlockPropertiesData.TwelfthMin);
		Font annotationFont = new Font(reliabilityBlockPropertiesData.ThirteenthLabel, reliabilityBlockPropertiesData.ThirteenthWeight * fontScale, (FontStyle)reliabilityBlockPropertiesData.ThirteenthMin);
		for (int i = 0; i < numberOfMarkovDiagramElements; i++)
		{
			Box diagramElement = MarkovDiagramData.GetState(i);
			Point2D point = diagramElement.Position;
			double elementWidth = diagramElement.Width;
			double elementHeight = diagramElement.Height;
			// Warnings are only shown on screen and never appear in printed output.
			bool warning = false;
			if (!DiagramRenderer.isPrinting)
			{
				warning = diagramElement.HasWarning;
			}
			
			// The ellipse's position and size are converted from model coordinates to screen
			// coordinates.
			float graphicsWidth = DiagramRenderer.ModelLengthToScreen(elementWidth);
			float graphicsHeight = DiagramRenderer.ModelLengthToScreen(elementHeight);
			Pen pen;
			if (!warning)
			{
				pen = DiagramRenderer.CreatePen(System.Drawing.Color.Black, 1f);
			}
			else
			{
				pen = DiagramRenderer.CreatePen(System.Drawing.Color.White, 1f);
			}
			DiagramRenderer.CreatePen(System.Drawing.Color.Red, 1f);
			Pen outlinePen = DiagramRenderer.CreatePen(System.Drawing.Color.Black, 1f);
			Pen colorOutlinePen = DiagramRenderer.CreatePen(System.Drawing.Color.DarkSlateGray, 1f);
			SolidBrush fillBrush;
			// Fill colour precedence: white for monochrome printing, red for a warning, the
			// state's own FillColor unless it is -1, and otherwise the project colour stored in
			// HistoryLimit.
			if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
			{
				fillBrush = new SolidBrush(System.Drawing.Color.White);
			}
			else if (warning)
			{
				fillBrush = new SolidBrush(System.Drawing.Color.Red);
			}
			else if (diagramElement.FillColor != -1)
			{
				fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(diagramElement.FillColor));
			}
			else
			{
				fillBrush = new SolidBrush(ValueConverter.ColorFromArgb(reliabilityBlockPropertiesData.HistoryLimit));
			}
			
			PointF2D screenPoint = DiagramRenderer.ModelToScreenMarkov(point);
			RectangleF rect = new RectangleF(screenPoint.X, screenPoint.Y, graphicsWidth, graphicsHeight);
			// On screen and in colour printing, the ellipse is shaded diagonally from white to the
			// fill colour.
			LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, System.Drawing.Color.White, fillBrush.Color, LinearGradientMode.ForwardDiagonal);
			if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
			{
				graphics.FillEllipse(fillBrush, screenPoint.X, screenPoint.Y, graphicsWidth, graphicsHeight);
				graphics.DrawEllipse(outlinePen, screenPoint.X, screenPoint.Y, graphicsWidth, graphicsHeight);
			}
			else
			{
				graphics.FillEllipse(gradientBrush, screenPoint.X, screenPoint.Y, graphicsWidth, graphicsHeight);
				graphics.DrawEllipse(colorOutlinePen, screenPoint.X, screenPoint.Y, graphicsWidth, graphicsHeight);
			}
			// The marker is a small circle in the top-right corner of the state's bounds, drawn
			// with the same fill and outline as the ellipse.
			if (diagramElement.ShowMarker)
			{
				DiagramRenderer.CreatePen(System.Drawing.Color.SteelBlue, 1f);
				// The marker size is the smaller of one tenth of the width and one sixth of the
				// height. For a 100 by 50 state, the values are 10 and 8.33, so 8.33 is used.
				double markerSize = elementWidth / 10.0;
				if (elementHeight / 6.0 < markerSize)
				{
					markerSize = elementHeight / 6.0;
				}
				float screenMarkerSize = DiagramRenderer.ModelLengthToScreen(markerSize);
				DiagramRenderer.ModelLengthToScreen(2.0);
				if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
				{
					graphics.FillEllipse(fillBrush, screenPoint.X + graphicsWidth - screenMarkerSize, screenPoint.Y, screenMarkerSize, screenMarkerSize);
					graphics.DrawEllipse(outlinePen, screenPoint.X + graphicsWidth - screenMarkerSize, screenPoint.Y, screenMarkerSize, screenMarkerSize);
				}
				else
				{
					graphics.FillEllipse(gradientBrush, screenPoint.X + graphicsWidth - screenMarkerSize, screenPoint.Y, screenMarkerSize, screenMarkerSize);
					graphics.DrawEllipse(colorOutlinePen, screenPoint.X + graphicsWidth - screenMarkerSize, screenPoint.Y, screenMarkerSize, screenMarkerSize);
				}
			}
			
			if (!showLabelAndAnnotation)
			{
				SolidBrush solidBrush;
				// Name colour: black for monochrome printing, white for a warning so it shows on
				// the red fill, and otherwise the project colour stored in TwelfthMax.
				if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
				{
					solidBrush = new SolidBrush(System.Drawing.Color.Black);
				}
				else if (warning)
				{
					solidBrush = new SolidBrush(System.Drawing.Color.White);
				}
				else
				{
					solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(reliabilityBlockPropertiesData.TwelfthMax));
				}
				
				RectangleF textRect = new RectangleF(screenPoint.X, screenPoint.Y, graphicsWidth, graphicsHeight);
				SizeF layoutArea = new SizeF(graphicsWidth, graphicsHeight);
				StringFormat stringFormat = new StringFormat();
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.LineAlignment = StringAlignment.Center;
				stringFormat.FormatFlags = StringFormatFlags.NoWrap;
				stringFormat.Trimming = StringTrimming.None;
				Font font;
				// An empty FontName means the project label font is used. A custom font gets the
				// same Scale and DPI factor as the project font.
				if (diagramElement.FontName.Length == 0)
				{
					font = labelFont;
				}
				else
				{
					font = new Font(diagramElement.FontName, diagramElement.FontSize * fontScale, (FontStyle)diagramElement.FontStyle);
				}
				
				string str = diagramElement.Name;
				
				// With AutoComplete on and a description present, the description is fitted to the
				// ellipse rectangle with wrapping allowed. Otherwise the name is fitted on one
				// line (NoWrap), and the state index stands in for an empty name.
				if (reliabilityBlockPropertiesData.AutoComplete && diagramElement.Description.Length > 0)
				{
					str = diagramElement.Description;
					StringFormat descriptionFormat = new StringFormat();
					descriptionFormat.Alignment = StringAlignment.Center;
					descriptionFormat.LineAlignment = StringAlignment.Center;
					descriptionFormat.Trimming = StringTrimming.None;
					Font fittedFont = TextFitter.FitFontToRectangle(graphics, font, textRect, descriptionFormat, str, 1f);
					graphics.DrawString(str, fittedFont, solidBrush, textRect, descriptionFormat);
				}
				else
				{
					if (str.Length == 0)
					{
						str = i.ToString();
					}
					Font fittedFont = TextFitter.FitFontToSize(graphics, font, layoutArea, stringFormat, str, 1f);
					graphics.DrawString(str, fittedFont, solidBrush, textRect, stringFormat);
				}
				// The state label is placed below the ellipse in a box ten ellipse heights tall,
				// aligned to the top centre.
				string stateLabel = DiagramRenderer.BuildStateLabel(MarkovDiagramData, diagramElement);
				
				// Label colour: black for monochrome printing, TwelfthMax for the default font,
				// the state's FontColor for a custom font, and red when there is a warning.
				if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
				{
					solidBrush = new SolidBrush(System.Drawing.Color.Black);
				}
				else if (!warning && diagramElement.FontName.Length == 0)
				{
					solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(reliabilityBlockPropertiesData.TwelfthMax));
				}
				else
				{
					if (!warning && diagramElement.FontName.Length > 0)
					{
						solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(diagramElement.FontColor));
					}
					else
					{
						solidBrush = new SolidBrush(System.Drawing.Color.Red);
					}
				}
				textRect = new RectangleF(screenPoint.X, screenPoint.Y + graphicsHeight, graphicsWidth, 10f * graphicsHeight);
				layoutArea = new SizeF(graphicsWidth, 10f * graphicsHeight);
				stringFormat.Alignment = StringAlignment.Center;
				stringFormat.LineAlignment = StringAlignment.Near;
				stringFormat.Trimming = StringTrimming.None;
				Font labelFittedFont = TextFitter.FitFontToSize(graphics, font, layoutArea, stringFormat, stateLabel, 1f);
				graphics.DrawString(stateLabel, labelFittedFont, solidBrush, textRect, stringFormat);
			}
		}
	}

	/// <summary>
	/// Draws every transition whose StartIndex equals the model's ActiveIndex. Each one is a
	/// straight line or a cubic Bezier between state centres, with a filled arrowhead placed
	/// part-way along it and an optional rate label beside the arrowhead.
	/// </summary>
	public static void DrawConnections(System.Drawing.Graphics graphics) {
		FaultTreeModel reliabilityBlockPropertiesData = StartupManager.GetCurrentProject();
		bool showLabelAndAnnotation = false;
		if (!DiagramRenderer.isPrinting && DiagramRenderer.GetZoom() > DiagramRenderer.MaxZoom2)
		{
			showLabelAndAnnotation = true;
		}
		else if (DiagramRenderer.isPrinting && DiagramRenderer.GetZoom() > DiagramRenderer.MaxZoom2 * (double)graphics.DpiX)
		{
			showLabelAndAnnotation = true;
		}
		MarkovModel MarkovDiagramData = reliabilityBlockPropertiesData.GetMarkovModel(reliabilityBlockPropertiesData.BlockCount);
		double startX = 0.0;
		double startY = 0.0;
		double endX = 0.0;
		double endY = 0.0;
		double angle;
		// These lengths are in model units. arrowSize sets the arrowhead's length and base width.
		double stateSize = 100.0;
		double arrowSize = 10.0;
		double arrowGap = 7.0;
		// These point buffers are created once and overwritten for each transition.
		Point2D[] points = new Point2D[6];
		for (int i = 0; i < 6; i++)
		{
			points[i] = new Point2D();
		}
		Point2D[] labelPoints = new Point2D[2];
		for (int j = 0; j < 2; j++)
		{
			labelPoints[j] = new Point2D();
		}
		// The fonts are scaled in the same way as in DrawNodes.
		double zoom = MarkovDiagramData.Scale;
		float fontScale = 1f / (float)zoom;
		if (DiagramRenderer.isPrinting)
		{
			fontScale *= ReportDatabaseBuilder.screenDpiX;
		}
		Font labelFont = new Font(reliabilityBlockPropertiesData.TwelfthLabel, reliabilityBlockPropertiesData.TwelfthWeight * fontScale, (FontStyle)reliabilityBlockPropertiesData.TwelfthMin);
		Font annotationFont = new Font(reliabilityBlockPropertiesData.ThirteenthLabel, reliabilityBlockPropertiesData.ThirteenthWeight * fontScale, (FontStyle)reliabilityBlockPropertiesData.ThirteenthMin);
		for (int numberOfMarkovDiagramElements = 0; numberOfMarkovDiagramElements < MarkovDiagramData.GetTransitionCount(); numberOfMarkovDiagramElements++ ) {
			SimulationSettings transition = MarkovDiagramData.GetTransition(numberOfMarkovDiagramElements);
			if (transition.StartIndex == MarkovDiagramData.ActiveIndex)
			{
				Pen pen;
				// Line colour precedence: black for monochrome printing, red for an enabled
				// transition on screen, the transition's ThemeIndex colour unless it is -1, and
				// otherwise the project colour stored in ChangeCount. The arrowhead brush below
				// follows the same order.
				if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
				{
					pen = DiagramRenderer.CreatePen(System.Drawing.Color.Black, 1f);
				}
				else if (transition.IsEnabled && !DiagramRenderer.isPrinting)
				{
					pen = DiagramRenderer.CreatePen(System.Drawing.Color.Red, 1f);
				}
				else if (transition.ThemeIndex != -1)
				{
					pen = DiagramRenderer.CreatePen(ValueConverter.ColorFromArgb(transition.ThemeIndex), 1f);
				}
				else
				{
					pen = DiagramRenderer.CreatePen(ValueConverter.ColorFromArgb(reliabilityBlockPropertiesData.ChangeCount), 1f);
				}
				SolidBrush solidBrush;
				if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
				{
					solidBrush = new SolidBrush(System.Drawing.Color.Black);
				}
				else if (transition.IsEnabled && !DiagramRenderer.isPrinting)
				{
					solidBrush = new SolidBrush(System.Drawing.Color.Red);
				}
				else if (transition.ThemeIndex != -1)
				{
					solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(transition.ThemeIndex));
				}
				else
				{
					solidBrush = new SolidBrush(ValueConverter.ColorFromArgb(reliabilityBlockPropertiesData.ChangeCount));
				}
				// The drawn path starts at the centre of the state given by EndIndex and finishes
				// at the centre of the state given by SourceIndex.
				Box state = MarkovDiagramData.GetState(transition.EndIndex);
				startX = state.Position.X + 0.5 * state.Width;
				startY = state.Position.Y + 0.5 * state.Height;
				state = MarkovDiagramData.GetState(transition.SourceIndex);
				endX = state.Position.X + 0.5 * state.Width;
				endY = state.Position.Y + 0.5 * state.Height;
				double fraction = (startX - endX) * (startX - endX) + (startY - endY) * (startY - endY);
				double length = 0.0;
				if (fraction != 0.0)
				{
					length = Math.Sqrt(fraction);
				}
				fraction = length - 0.5 * stateSize - arrowGap;
				if (length > 0.0)
				{
					fraction = (0.5 * stateSize + 0.5 * fraction) / length;
				}
				else
				{
					fraction = 0.0;
				}
				// Threshold is a percentage along the path. For example, 50 puts the arrowhead at
				// the midpoint.
				double position = (double)transition.Threshold * 0.01;
				points[0].X = startX;
				points[0].Y = startY;
				points[1].X = endX;
				points[1].Y = endY;
				PointF[] linePoints = new PointF[2];
				for (int k = 0; k < 2; k++)
				{
					PointF2D screenPoint = DiagramRenderer.ModelToScreenMarkov(points[k]);
					linePoints[k] = new PointF(screenPoint.X, screenPoint.Y);
				}
				// Transitions with IsVisible false are drawn straight, and the arrow point is
				// found by linear interpolation between the two centres.
				if (!transition.IsVisible)
				{
					graphics.DrawLines(pen, linePoints);
					points[0].X = position * startX + (1.0 - position) * endX;
					points[0].Y = position * startY + (1.0 - position) * endY;
					// The angle is measured from the direction of decreasing Y. It is 0 when the
					// end lies directly above the start (smaller Y) and π/2 when the end lies
					// directly to the right.
					angle = Math.Atan2(endX - startX, startY - endY);
				}
				else
				{
					PointF[] controlPoints = new PointF[2];
					// The LowLimit and HighLimit percentages place the two control points along
					// the path. The Padding and Margin percentages push them sideways along the
					// perpendicular (−dy, dx).
					double control1Position = (double)transition.LowLimit * 0.01;
					double control2Position = (double)transition.HighLimit * 0.01;
					double control1Offset = (double)transition.Padding * 0.01;
					double control2Offset = (double)transition.Margin * 0.01;
					// For example, with a start at (0,0), an end at (100,0), LowLimit 25 and
					// Padding 20, the first control point is (25, 20).
					double control1X = startX + control1Position * (endX - startX) - control1Offset * (endY - startY);
					double control1Y = startY + control1Position * (endY - startY) + control1Offset * (endX - startX);
					double control2X = startX + control2Position * (endX - startX) - control2Offset * (endY - startY);
					double control2Y = startY + control2Position * (endY - startY) + control2Offset * (endX - startX);
					PointF2D control1 = DiagramRenderer.ModelToScreenMarkov(new Point2D(control1X, control1Y));
					PointF2D control2 = DiagramRenderer.ModelToScreenMarkov(new Point2D(control2X, control2Y));
					controlPoints[0] = new PointF(control1.X, control1.Y);
					controlPoints[1] = new PointF(control2.X, control2.Y);
					graphics.DrawBezier(pen, linePoints[0], controlPoints[0], controlPoints[1], linePoints[1]);
					points[0].X = DiagramRenderer.EvaluateBezier(startX, control1X, control2X, endX, position);
					points[0].Y = DiagramRenderer.EvaluateBezier(startY, control1Y, control2Y, endY, position);
					// The tangent direction comes from the curve point one percent of the way
					// earlier.
					double previousX = DiagramRenderer.EvaluateBezier(startX, control1X, control2X, endX, position - 0.01);
					double previousY = DiagramRenderer.EvaluateBezier(startY, control1Y, control2Y, endY, position - 0.01);
					angle = Math.Atan2(points[0].X - previousX, previousY - points[0].Y);
				}
				// The arrowhead triangle has its tip at the arrow point and its base one arrowSize
				// further along Y, half a size to each side. RotatePoints turns it by the angle,
				// so at angle 0 it points toward smaller Y.
				points[1].X = points[0].X + 0.5 * arrowSize;
				points[2].X = points[0].X - 0.5 * arrowSize;
				points[1].Y = points[0].Y + arrowSize;
				points[2].Y = points[0].Y + arrowSize;
				// The label anchor is level with the tip and offset by half the arrow width, and
				// it is rotated by the same angle as the arrowhead.
				labelPoints[0].X = points[0].X;
				labelPoints[1].X = points[1].X;
				labelPoints[0].Y = points[0].Y;
				labelPoints[1].Y = points[0].Y;
				Point2D.RotatePoints(3, angle, points);
				PointF[] arrowHead = new PointF[3];
				for (int l = 0; l < 3; l++)
				{
					PointF2D screenPoint = DiagramRenderer.ModelToScreenMarkov(points[l]);
					arrowHead[l] = new PointF(screenPoint.X, screenPoint.Y);
				}
				graphics.FillPolygon(solidBrush, arrowHead);
				if (!showLabelAndAnnotation)
				{
					Point2D.RotatePoints(2, angle, labelPoints);
					string str = DiagramRenderer.BuildTransitionLabel(MarkovDiagramData, transition);
					SolidBrush labelBrush;
					// Label colour: black for monochrome printing, red for an enabled transition,
					// and otherwise ThirteenthMax when GroupIndex is set or TwelfthMax when it is
					// -1.
					if (DiagramRenderer.isPrinting && !StartupSettings.Settings.diagramReportColorDiagrams)
					{
						labelBrush = new SolidBrush(System.Drawing.Color.Black);
					}
					else if (!transition.IsEnabled && transition.GroupIndex != -1)
					{
						labelBrush = new SolidBrush(ValueConverter.ColorFromArgb(reliabilityBlockPropertiesData.ThirteenthMax));
					}
					else if (!transition.IsEnabled && transition.GroupIndex == -1)
					{
						labelBrush = new SolidBrush(ValueConverter.ColorFromArgb(reliabilityBlockPropertiesData.TwelfthMax));
					}
					else
					{
						labelBrush = new SolidBrush(System.Drawing.Color.Red);
					}
					Font transitionFont;
					// The annotation font is used only when the transition has a GroupIndex and
					// the project's HighlightSyntax flag is set.
					if (transition.GroupIndex != -1 && reliabilityBlockPropertiesData.HighlightSyntax)
					{
						transitionFont = annotationFont;
					}
					else
					{
						transitionFont = labelFont;
					}
					PointF2D labelPosition = DiagramRenderer.ModelToScreenMarkov(labelPoints[1]);
					StringFormat stringFormat = new StringFormat();
					// The angle from Atan2 lies between −π and π. The bounds 1.571 and 3.142 are
					// about π/2 and π, and they split that range into quadrants. Each quadrant
					// anchors the text on a different side of the anchor point so that it extends
					// away from the arrow.
					if (angle >= 0.0 && angle <= 1.571)
					{
						stringFormat.Alignment = StringAlignment.Near;
						stringFormat.LineAlignment = StringAlignment.Near;
					}
					else if (angle > 1.571 && angle <= 3.142)
					{
						stringFormat.Alignment = StringAlignment.Far;
						stringFormat.LineAlignment = StringAlignment.Near;
					}
					else if (angle < -1.571)
					{
						stringFormat.Alignment = StringAlignment.Far;
						stringFormat.LineAlignment = StringAlignment.Far;
					}
					else
					{
						stringFormat.Alignment = StringAlignment.Near;
						stringFormat.LineAlignment = StringAlignment.Far;
					}
					stringFormat.Trimming = StringTrimming.None;
					graphics.DrawString(str, transitionFont, labelBrush, labelPosition.X, labelPosition.Y, stringFormat);
				}
			}
		}
	}
}
