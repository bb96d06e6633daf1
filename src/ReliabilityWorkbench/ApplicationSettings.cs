/*
 * Holds the workbench's user preferences as public fields: recent-file lists, folder locations,
 * fonts, plot colours, report layout, backup, undo, enterprise server and license settings. The
 * constructor fills in defaults. Set copies another instance's values into this one, field by
 * field. Validate checks the numeric limits that the code enforces before settings are accepted.
 * The static helpers and the plugin helpers give enum labels and plugin identities to callers that
 * list or edit these settings. The XmlIgnore attribute shows that the public fields are meant to
 * be written to and read from XML by XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ReliabilityWorkbench
{
	/// <summary>
	/// Mutable settings holder. Every field is public and is read or written directly; there are no
	/// properties or change notifications.
	/// </summary>
	public class ApplicationSettings
	{
		/// <summary>
		/// Chooses how a referenced item is labelled in failure mode reports: by its ID, by its
		/// description, or by both. GetNoReportIdentificationModes counts these members, and
		/// GetReportIdentificationModeText gives each one its translated label.
		/// </summary>
		public enum ReportIdentificationMode
		{
			ID,
			DESCRIPTION,
			IDANDDESCRIPTION
		}

		/// <summary>
		/// Page selection for diagram reports. Nothing in this class sets it, so a new instance
		/// holds ALLPAGES, the zero value.
		/// </summary>
		public enum ReportPageFilter
		{
			ALLPAGES,
			VISIBLEBELOW,
			VISIBLEONLY
		}

		/// <summary>
		/// Page rotation for diagram reports. Like the page filter, it is never set by the
		/// constructor and starts at NOROTATION.
		/// </summary>
		public enum ReportRotationSetting
		{
			NOROTATION,
			ROTATE90,
			ROTATE270
		}

		public string productVersion;

		/// <summary>
		/// Created at field initialisation, so the list is never null on a constructed instance.
		/// Set empties and rebuilds it rather than replacing it.
		/// </summary>
		public List<Plugin> plugins = new List<Plugin>();

		public string lastProjectFileName;

		/// <summary>
		/// Count of entries in lastLibraryName that are in use, as opposed to maxLastLibraries,
		/// which is the array's capacity. The same count/capacity/array pattern is used for recent
		/// projects, recent libraries and licensed features.
		/// </summary>
		public int noLastLibraries;

		/// <summary>
		/// Capacity of lastLibraryName. Set does not copy it, so the target's own capacity controls
		/// how many names are copied.
		/// </summary>
		public int maxLastLibraries;

		/// <summary>
		/// Allocated with exactly maxLastLibraries slots, each starting as an empty string rather
		/// than null.
		/// </summary>
		public string[] lastLibraryName;

		public string lastImportTemplateName;

		public string lastExportTemplateName;

		public int lastVerticalSplitterDistance;

		public int lastHorizontalSplitterDistance;

		public string lastClipboardImportTemplateName;

		public string lastSpellingTemplateName;

		public bool helpCHMFormat;

		public string lastFTETAppendTemplateName;

		public string lastFTETBatchAnalysisTemplateName;

		public string projectLocation;

		public string libraryLocation;

		public string bitmapLocation;

		public string reportLocation;

		public string enterpriseLocation;

		public string importExportTemplateLocation;

		public string importExportFileLocation;

		public string spellingTemplateLocation;

		public string partsLibraryFileName;

		public string fontTreeControlDefaultName;

		public float fontTreeControlDefaultSize;

		public int fontTreeControlDefaultStyle;

		/// <summary>
		/// Colours in this class are kept as the int from Color.ToArgb, so they can be stored as
		/// plain numbers and turned back into colours with Color.FromArgb.
		/// </summary>
		public int fontTreeControlDefaultColor;

		public string fontTreeControlHighlightName;

		public float fontTreeControlHighlightSize;

		public int fontTreeControlHighlightStyle;

		public int fontTreeControlHighlightColor;

		public string fontGridColumnsName;

		public float fontGridColumnsSize;

		public int fontGridColumnsStyle;

		public int fontGridColumnsColor;

		public string fontGridCellsName;

		public float fontGridCellsSize;

		public int fontGridCellsStyle;

		public int fontGridCellsColor;

		public string fontPopUpNotesName;

		public float fontPopUpNotesSize;

		public int fontPopUpNotesStyle;

		public int fontPopUpNotesColor;

		public string fontPopUpHyperlinkName;

		public float fontPopUpHyperlinkSize;

		public int fontPopUpHyperlinkStyle;

		public int fontPopUpHyperlinkColor;

		public int noRecentProjects;

		public int maxRecentProjects;

		public string[] recentProjectName;

		public int noRecentLibraries;

		public int maxRecentLibraries;

		public string[] recentLibraryName;

		public int noLicensedFeatures;

		public int maxLicensedFeatures;

		public string[] licensedFeatureName;

		/// <summary>
		/// ARGB int for the plot background. It defaults to white.
		/// </summary>
		public int colorPlotsBackground;

		/// <summary>
		/// Length of both colorPlotsPlot and plotHatchStyles. The two arrays are filled index by
		/// index, so index n of each describes the same plot series. Set does not copy this value.
		/// </summary>
		public int colorPlotsPlotCount;

		/// <summary>
		/// Twenty series colours as ARGB ints. Set copies colorPlotsPlotCount entries from the
		/// source array.
		/// </summary>
		public int[] colorPlotsPlot;

		/// <summary>
		/// XmlSerializer skips this field, and Set does not copy it. Each instance keeps the 20
		/// hatch styles its constructor built, including one that was just deserialized.
		/// </summary>
		[XmlIgnore]
		public HatchStyle[] plotHatchStyles;

		public int screenPlotMinimumWidth;

		public int screenPlotMinimumHeight;

		public bool screenPlotPopUpText;

		public bool screenPlotBackgroundGradient;

		public bool screenPlotEnableAutoTimeScaling;

		/// <summary>
		/// Starts at 1. Validate puts no limit on it.
		/// </summary>
		public int diagramReportStartPage;

		public double diagramReportMaxFTSymbolSize;

		public double diagramReportMaxRBDSymbolSize;

		public double diagramReportMaxMarkovSymbolSize;

		public double diagramReportLineWidth;

		public bool diagramReportShowNoteSymbols;

		public bool diagramReportShowHyperlinkSymbols;

		public bool diagramReportShowPageNumbers;

		public bool diagramReportColorDiagrams;

		public bool diagramReportNoFTRepeat;

		public ReportPageFilter diagramReportPageFilter;

		public ReportRotationSetting diagramReportRotationSetting;

		public double metafilePageWidth;

		public double metafilePageHeight;

		/// <summary>
		/// The six ...IdenticationMode fields each pick a ReportIdentificationMode for one category
		/// of failure mode report. They default to a mix of DESCRIPTION and IDANDDESCRIPTION.
		/// </summary>
		public ReportIdentificationMode fmReportSeverityIdenticationMode;

		public ReportIdentificationMode fmReportImmediateEffectsIdenticationMode;

		public ReportIdentificationMode fmReportNextLevelEffectsIdenticationMode;

		public ReportIdentificationMode fmReportEndEffectsIdenticationMode;

		public ReportIdentificationMode fmReportImmediateContributorsIdenticationMode;

		public ReportIdentificationMode fmReportRootContributorsIdenticationMode;

		public bool fmReportPrintNone;

		/// <summary>
		/// Separator for identifiers in failure mode reports. It defaults to a comma.
		/// </summary>
		public string fmReportIdDelimiter;

		public bool reportDependencyCalcsDisable;

		public bool reportDisablePdfPageLinks;

		/// <summary>
		/// Built by the constructor. Set copies into it through GridLayoutArray.Set instead of
		/// taking the source's reference.
		/// </summary>
		public GridLayoutArray gridLayoutArray;

		public bool gridWrap;

		public bool gridAutoLayout;

		public bool xmlProjectFormat;

		public bool importRemovePhonetics;

		public bool legacyNonStandardEncoding;

		/// <summary>
		/// Defaults to 936. It is kept and copied like any other setting, with no range check here.
		/// </summary>
		public int legacyCodePage;

		public bool backupEnabled;

		/// <summary>
		/// In minutes, according to the message in Validate. It defaults to 60, and Validate
		/// accepts 10 to 6000.
		/// </summary>
		public double backupInterval;

		public string backupLocation;

		/// <summary>
		/// Defaults to 4. Validate accepts 0 to 10.
		/// </summary>
		public int numberUndos;

		public bool undoDisableScaleShift;

		public bool undoDisableObjectAdd;

		public bool undoDisableObjectEdit;

		public bool objectSelectionAutoFilter;

		public bool objectSelectionPartNo;

		public bool autoSetCalculationThreads;

		/// <summary>
		/// Defaults to 2, with autoSetCalculationThreads defaulting to true. Validate does not
		/// check this value.
		/// </summary>
		public int noCalculationThreads;

		public bool renameHierarchyCutAndPaste;

		public bool renameHierarchyCopyAndPaste;

		public string enterpriseBindingConfiguration;

		public string enterpriseScheme;

		public string enterpriseHost;

		/// <summary>
		/// Never set by the constructor, so it starts at 0, as does enterpriseDifferencingPort.
		/// </summary>
		public int enterprisePort;

		public string enterpriseUserPrincipalName;

		public string enterpriseDifferencingBindingConfiguration;

		public string enterpriseDifferencingScheme;

		public string enterpriseDifferencingHost;

		public int enterpriseDifferencingPort;

		public bool enterpriseUseLocalPartsLibrary;

		public bool licenseIgnoreLegacy;

		/// <summary>
		/// Not set by the constructor, so it holds the zero value of LicenseSettings.LicenseType
		/// until it is assigned or copied.
		/// </summary>
		public LicenseSettings.LicenseType licenseType;

		public string licenseServerHostNameOrIPAddress;

		/// <summary>
		/// Held as a string, not an int, and it defaults to empty. licenseUseDefaultPortNumber
		/// defaults to true.
		/// </summary>
		public string licenseServerPortNumber;

		public bool licenseUseDefaultPortNumber;

		public bool licenseDisableAutoCheckout;

		/// <summary>
		/// Puts every field into a usable default state, so no string field is null and no array or
		/// list is missing. XmlSerializer also calls this constructor before it applies stored
		/// values. Fields not named here, such as helpCHMFormat, xmlProjectFormat,
		/// objectSelectionPartNo and screenPlotEnableAutoTimeScaling, stay false.
		/// </summary>
		public ApplicationSettings()
		{
			productVersion = "";
			lastProjectFileName = "";
			noLastLibraries = 0;
			// Each capacity must be set before its array is allocated, because the allocation and
			// the fill loop both read it. If the order is swapped, a zero-length array is created.
			maxLastLibraries = 8;
			lastLibraryName = new string[maxLastLibraries];
			for (int i = 0; i < maxLastLibraries; i++)
			{
				lastLibraryName[i] = "";
			}
			lastImportTemplateName = "";
			lastExportTemplateName = "";
			lastVerticalSplitterDistance = 220;
			lastHorizontalSplitterDistance = 360;
			lastClipboardImportTemplateName = "";
			lastSpellingTemplateName = "";
			lastFTETAppendTemplateName = "";
			lastFTETBatchAnalysisTemplateName = "";
			projectLocation = "";
			libraryLocation = "";
			bitmapLocation = "";
			reportLocation = "";
			enterpriseLocation = "";
			importExportTemplateLocation = "";
			importExportFileLocation = "";
			spellingTemplateLocation = "";
			partsLibraryFileName = "";
			fontTreeControlDefaultName = "Arial";
			fontTreeControlDefaultSize = 8.25f;
			fontTreeControlDefaultStyle = 0;
			// The tree, grid, note and hyperlink fonts all default to Arial 8.25. Only the
			// highlight font differs in style and colour (red), and the hyperlink font is dark
			// blue.
			fontTreeControlDefaultColor = Color.Black.ToArgb();
			fontTreeControlHighlightName = "Arial";
			fontTreeControlHighlightSize = 8.25f;
			fontTreeControlHighlightStyle = 5;
			fontTreeControlHighlightColor = Color.Red.ToArgb();
			fontGridColumnsName = "Arial";
			fontGridColumnsSize = 8.25f;
			fontGridColumnsStyle = 0;
			fontGridColumnsColor = Color.Black.ToArgb();
			fontGridCellsName = "Arial";
			fontGridCellsSize = 8.25f;
			fontGridCellsStyle = 0;
			fontGridCellsColor = Color.Black.ToArgb();
			fontPopUpNotesName = "Arial";
			fontPopUpNotesSize = 8.25f;
			fontPopUpNotesStyle = 0;
			fontPopUpNotesColor = Color.Black.ToArgb();
			fontPopUpHyperlinkName = "Arial";
			fontPopUpHyperlinkSize = 8.25f;
			fontPopUpHyperlinkStyle = 0;
			fontPopUpHyperlinkColor = Color.DarkBlue.ToArgb();
			noRecentProjects = 0;
			maxRecentProjects = 8;
			recentProjectName = new string[maxRecentProjects];
			for (int j = 0; j < maxRecentProjects; j++)
			{
				recentProjectName[j] = "";
			}
			noRecentLibraries = 0;
			maxRecentLibraries = 8;
			recentLibraryName = new string[maxRecentLibraries];
			for (int k = 0; k < maxRecentLibraries; k++)
			{
				recentLibraryName[k] = "";
			}
			noLicensedFeatures = 0;
			maxLicensedFeatures = 30;
			licensedFeatureName = new string[maxLicensedFeatures];
			for (int l = 0; l < maxLicensedFeatures; l++)
			{
				licensedFeatureName[l] = "";
			}
			colorPlotsBackground = Color.White.ToArgb();
			// Sets the length that both colour and hatch arrays are allocated with. It has to be
			// assigned before either array is created.
			colorPlotsPlotCount = 20;
			colorPlotsPlot = new int[colorPlotsPlotCount];
			// The three-argument Color.FromArgb gives an opaque colour, so these entries and the
			// named colours all have alpha 255.
			colorPlotsPlot[0] = Color.FromArgb(0, 0, 225).ToArgb();
			colorPlotsPlot[1] = Color.Red.ToArgb();
			colorPlotsPlot[2] = Color.FromArgb(0, 225, 0).ToArgb();
			colorPlotsPlot[3] = Color.FromArgb(230, 0, 230).ToArgb();
			colorPlotsPlot[4] = Color.FromArgb(0, 176, 176).ToArgb();
			colorPlotsPlot[5] = Color.FromArgb(249, 211, 0).ToArgb();
			colorPlotsPlot[6] = Color.FromArgb(255, 128, 64).ToArgb();
			colorPlotsPlot[7] = Color.FromArgb(128, 64, 0).ToArgb();
			colorPlotsPlot[8] = Color.FromArgb(168, 160, 74).ToArgb();
			colorPlotsPlot[9] = Color.FromArgb(255, 128, 128).ToArgb();
			colorPlotsPlot[10] = Color.DarkOliveGreen.ToArgb();
			colorPlotsPlot[11] = Color.OrangeRed.ToArgb();
			colorPlotsPlot[12] = Color.LightBlue.ToArgb();
			colorPlotsPlot[13] = Color.DarkRed.ToArgb();
			colorPlotsPlot[14] = Color.DarkSalmon.ToArgb();
			colorPlotsPlot[15] = Color.DarkSlateBlue.ToArgb();
			colorPlotsPlot[16] = Color.Plum.ToArgb();
			colorPlotsPlot[17] = Color.DarkViolet.ToArgb();
			colorPlotsPlot[18] = Color.DodgerBlue.ToArgb();
			colorPlotsPlot[19] = Color.Purple.ToArgb();
			// Sized by the same count as colorPlotsPlot, so the two tables stay index-aligned.
			plotHatchStyles = new HatchStyle[colorPlotsPlotCount];
			plotHatchStyles[0] = HatchStyle.DarkDownwardDiagonal;
			plotHatchStyles[1] = HatchStyle.DarkUpwardDiagonal;
			plotHatchStyles[2] = HatchStyle.DashedDownwardDiagonal;
			plotHatchStyles[3] = HatchStyle.DashedUpwardDiagonal;
			plotHatchStyles[4] = HatchStyle.DiagonalBrick;
			plotHatchStyles[5] = HatchStyle.DiagonalCross;
			plotHatchStyles[6] = HatchStyle.HorizontalBrick;
			plotHatchStyles[7] = HatchStyle.LargeCheckerBoard;
			plotHatchStyles[8] = HatchStyle.LargeConfetti;
			plotHatchStyles[9] = HatchStyle.LightDownwardDiagonal;
			plotHatchStyles[10] = HatchStyle.LightUpwardDiagonal;
			plotHatchStyles[11] = HatchStyle.Percent80;
			plotHatchStyles[12] = HatchStyle.Plaid;
			plotHatchStyles[13] = HatchStyle.Shingle;
			plotHatchStyles[14] = HatchStyle.SmallCheckerBoard;
			plotHatchStyles[15] = HatchStyle.SolidDiamond;
			plotHatchStyles[16] = HatchStyle.Sphere;
			plotHatchStyles[17] = HatchStyle.Trellis;
			plotHatchStyles[18] = HatchStyle.Wave;
			plotHatchStyles[19] = HatchStyle.ZigZag;
			screenPlotPopUpText = true;
			screenPlotMinimumWidth = 800;
			screenPlotMinimumHeight = 600;
			screenPlotBackgroundGradient = true;
			diagramReportStartPage = 1;
			diagramReportMaxFTSymbolSize = 1.0;
			diagramReportMaxRBDSymbolSize = 1.0;
			diagramReportMaxMarkovSymbolSize = 1.0;
			diagramReportLineWidth = 0.5;
			diagramReportShowNoteSymbols = false;
			diagramReportShowHyperlinkSymbols = false;
			diagramReportShowPageNumbers = true;
			diagramReportColorDiagrams = true;
			diagramReportNoFTRepeat = false;
			fmReportSeverityIdenticationMode = ReportIdentificationMode.IDANDDESCRIPTION;
			fmReportImmediateEffectsIdenticationMode = ReportIdentificationMode.DESCRIPTION;
			fmReportNextLevelEffectsIdenticationMode = ReportIdentificationMode.IDANDDESCRIPTION;
			fmReportEndEffectsIdenticationMode = ReportIdentificationMode.DESCRIPTION;
			fmReportImmediateContributorsIdenticationMode = ReportIdentificationMode.IDANDDESCRIPTION;
			fmReportRootContributorsIdenticationMode = ReportIdentificationMode.IDANDDESCRIPTION;
			fmReportPrintNone = false;
			fmReportIdDelimiter = ",";
			reportDependencyCalcsDisable = false;
			reportDisablePdfPageLinks = false;
			// Allocated here so that Set can call gridLayoutArray.Set without a null check.
			gridLayoutArray = new GridLayoutArray();
			importRemovePhonetics = false;
			legacyNonStandardEncoding = false;
			legacyCodePage = 936;
			gridWrap = false;
			gridAutoLayout = false;
			backupEnabled = false;
			// Defaults of 60 minutes for backups and 4 undos sit inside the ranges Validate
			// enforces. A fresh instance passes both the general and the report checks.
			backupInterval = 60.0;
			backupLocation = "";
			numberUndos = 4;
			undoDisableScaleShift = true;
			undoDisableObjectAdd = false;
			undoDisableObjectEdit = false;
			// Defaults of 8.5 by 11 for the metafile page are above the 1-inch minimum in
			// Validate.
			metafilePageWidth = 8.5;
			metafilePageHeight = 11.0;
			objectSelectionAutoFilter = true;
			noCalculationThreads = 2;
			autoSetCalculationThreads = true;
			renameHierarchyCutAndPaste = true;
			renameHierarchyCopyAndPaste = true;
			// Both enterprise endpoints default to "netTcpBinding" with an empty scheme and host.
			// Their ports are left at 0.
			enterpriseBindingConfiguration = "netTcpBinding";
			enterpriseScheme = "";
			enterpriseHost = "";
			enterpriseUserPrincipalName = "";
			enterpriseDifferencingBindingConfiguration = "netTcpBinding";
			enterpriseDifferencingScheme = "";
			enterpriseDifferencingHost = "";
			enterpriseUseLocalPartsLibrary = true;
			licenseIgnoreLegacy = false;
			licenseServerHostNameOrIPAddress = "";
			licenseUseDefaultPortNumber = true;
			licenseServerPortNumber = "";
			licenseDisableAutoCheckout = false;
		}

		/// <summary>
		/// Copies every persisted value from source into this instance while keeping this
		/// instance's own arrays, capacities and plotHatchStyles. Array entries are copied slot by
		/// slot up to this instance's max... values, so each source array must be at least that
		/// long or indexing throws. The plugin list is rebuilt with new Plugin objects, so
		/// afterwards the two instances do not share Plugin references.
		/// </summary>
		public void Set(ApplicationSettings source)
		{
			productVersion = source.productVersion;
			lastProjectFileName = source.lastProjectFileName;
			helpCHMFormat = source.helpCHMFormat;
			lastImportTemplateName = source.lastImportTemplateName;
			lastExportTemplateName = source.lastExportTemplateName;
			lastVerticalSplitterDistance = source.lastVerticalSplitterDistance;
			lastHorizontalSplitterDistance = source.lastHorizontalSplitterDistance;
			lastClipboardImportTemplateName = source.lastClipboardImportTemplateName;
			lastSpellingTemplateName = source.lastSpellingTemplateName;
			lastFTETAppendTemplateName = source.lastFTETAppendTemplateName;
			lastFTETBatchAnalysisTemplateName = source.lastFTETBatchAnalysisTemplateName;
			// Only the count is copied, not maxLastLibraries. Each loop below walks the whole
			// capacity, so unused slots are copied too.
			noLastLibraries = source.noLastLibraries;
			for (int i = 0; i < maxLastLibraries; i++)
			{
				lastLibraryName[i] = source.lastLibraryName[i];
			}
			projectLocation = source.projectLocation;
			libraryLocation = source.libraryLocation;
			bitmapLocation = source.bitmapLocation;
			reportLocation = source.reportLocation;
			enterpriseLocation = source.enterpriseLocation;
			importExportTemplateLocation = source.importExportTemplateLocation;
			importExportFileLocation = source.importExportFileLocation;
			spellingTemplateLocation = source.spellingTemplateLocation;
			partsLibraryFileName = source.partsLibraryFileName;
			fontTreeControlDefaultName = source.fontTreeControlDefaultName;
			fontTreeControlDefaultSize = source.fontTreeControlDefaultSize;
			fontTreeControlDefaultStyle = source.fontTreeControlDefaultStyle;
			fontTreeControlDefaultColor = source.fontTreeControlDefaultColor;
			fontTreeControlHighlightName = source.fontTreeControlHighlightName;
			fontTreeControlHighlightSize = source.fontTreeControlHighlightSize;
			fontTreeControlHighlightStyle = source.fontTreeControlHighlightStyle;
			fontTreeControlHighlightColor = source.fontTreeControlHighlightColor;
			fontGridColumnsName = source.fontGridColumnsName;
			fontGridColumnsSize = source.fontGridColumnsSize;
			fontGridColumnsStyle = source.fontGridColumnsStyle;
			fontGridColumnsColor = source.fontGridColumnsColor;
			fontGridCellsName = source.fontGridCellsName;
			fontGridCellsSize = source.fontGridCellsSize;
			fontGridCellsStyle = source.fontGridCellsStyle;
			fontGridCellsColor = source.fontGridCellsColor;
			fontPopUpNotesName = source.fontPopUpNotesName;
			fontPopUpNotesSize = source.fontPopUpNotesSize;
			fontPopUpNotesStyle = source.fontPopUpNotesStyle;
			fontPopUpNotesColor = source.fontPopUpNotesColor;
			fontPopUpHyperlinkName = source.fontPopUpHyperlinkName;
			fontPopUpHyperlinkSize = source.fontPopUpHyperlinkSize;
			fontPopUpHyperlinkStyle = source.fontPopUpHyperlinkStyle;
			fontPopUpHyperlinkColor = source.fontPopUpHyperlinkColor;
			noRecentProjects = source.noRecentProjects;
			for (int i = 0; i < maxRecentProjects; i++)
			{
				recentProjectName[i] = source.recentProjectName[i];
			}
			noRecentLibraries = source.noRecentLibraries;
			for (int i = 0; i < maxRecentLibraries; i++)
			{
				recentLibraryName[i] = source.recentLibraryName[i];
			}
			noLicensedFeatures = source.noLicensedFeatures;
			for (int i = 0; i < maxLicensedFeatures; i++)
			{
				licensedFeatureName[i] = source.licensedFeatureName[i];
			}
			colorPlotsBackground = source.colorPlotsBackground;
			// Runs to this instance's colorPlotsPlotCount. A source whose colorPlotsPlot holds
			// fewer than 20 entries would throw here.
			for (int i = 0; i < colorPlotsPlotCount; i++)
			{
				colorPlotsPlot[i] = source.colorPlotsPlot[i];
			}
			screenPlotMinimumWidth = source.screenPlotMinimumWidth;
			screenPlotMinimumHeight = source.screenPlotMinimumHeight;
			screenPlotPopUpText = source.screenPlotPopUpText;
			screenPlotBackgroundGradient = source.screenPlotBackgroundGradient;
			screenPlotEnableAutoTimeScaling = source.screenPlotEnableAutoTimeScaling;
			diagramReportColorDiagrams = source.diagramReportColorDiagrams;
			diagramReportMaxFTSymbolSize = source.diagramReportMaxFTSymbolSize;
			diagramReportMaxRBDSymbolSize = source.diagramReportMaxRBDSymbolSize;
			diagramReportMaxMarkovSymbolSize = source.diagramReportMaxMarkovSymbolSize;
			diagramReportNoFTRepeat = source.diagramReportNoFTRepeat;
			diagramReportPageFilter = source.diagramReportPageFilter;
			diagramReportLineWidth = source.diagramReportLineWidth;
			diagramReportRotationSetting = source.diagramReportRotationSetting;
			diagramReportShowHyperlinkSymbols = source.diagramReportShowHyperlinkSymbols;
			diagramReportShowNoteSymbols = source.diagramReportShowNoteSymbols;
			diagramReportShowPageNumbers = source.diagramReportShowPageNumbers;
			diagramReportStartPage = source.diagramReportStartPage;
			fmReportSeverityIdenticationMode = source.fmReportSeverityIdenticationMode;
			fmReportEndEffectsIdenticationMode = source.fmReportEndEffectsIdenticationMode;
			fmReportImmediateContributorsIdenticationMode = source.fmReportImmediateContributorsIdenticationMode;
			fmReportImmediateEffectsIdenticationMode = source.fmReportImmediateEffectsIdenticationMode;
			fmReportNextLevelEffectsIdenticationMode = source.fmReportNextLevelEffectsIdenticationMode;
			fmReportRootContributorsIdenticationMode = source.fmReportRootContributorsIdenticationMode;
			fmReportPrintNone=source.fmReportPrintNone;
			fmReportIdDelimiter = source.fmReportIdDelimiter;
			reportDependencyCalcsDisable = source.reportDependencyCalcsDisable;
			reportDisablePdfPageLinks = source.reportDisablePdfPageLinks;
			metafilePageWidth = source.metafilePageWidth;
			metafilePageHeight = source.metafilePageHeight;
			// Delegates to GridLayoutArray.Set, so this instance keeps its own gridLayoutArray
			// object.
			gridLayoutArray.Set(source.gridLayoutArray);
			gridWrap = source.gridWrap;
			gridAutoLayout = source.gridAutoLayout;
			backupEnabled = source.backupEnabled;
			backupInterval = source.backupInterval;
			backupLocation = source.backupLocation;
			numberUndos = source.numberUndos;
			undoDisableScaleShift = source.undoDisableScaleShift;
			undoDisableObjectAdd = source.undoDisableObjectAdd;
			undoDisableObjectEdit = source.undoDisableObjectEdit;
			importRemovePhonetics = source.importRemovePhonetics;
			legacyNonStandardEncoding = source.legacyNonStandardEncoding;
			legacyCodePage = source.legacyCodePage;
			objectSelectionAutoFilter = source.objectSelectionAutoFilter;
			objectSelectionPartNo = source.objectSelectionPartNo;
			noCalculationThreads = source.noCalculationThreads;
			autoSetCalculationThreads = source.autoSetCalculationThreads;
			xmlProjectFormat = source.xmlProjectFormat;
			renameHierarchyCutAndPaste = source.renameHierarchyCutAndPaste;
			renameHierarchyCopyAndPaste = source.renameHierarchyCopyAndPaste;
			enterpriseBindingConfiguration = source.enterpriseBindingConfiguration;
			enterpriseHost = source.enterpriseHost;
			enterprisePort = source.enterprisePort;
			enterpriseUserPrincipalName = source.enterpriseUserPrincipalName;
			enterpriseDifferencingBindingConfiguration = source.enterpriseDifferencingBindingConfiguration;
			enterpriseDifferencingHost = source.enterpriseDifferencingHost;
			enterpriseDifferencingPort = source.enterpriseDifferencingPort;
			enterpriseScheme = source.enterpriseScheme;
			enterpriseDifferencingScheme = source.enterpriseDifferencingScheme;
			enterpriseUseLocalPartsLibrary = source.enterpriseUseLocalPartsLibrary;
			licenseIgnoreLegacy = source.licenseIgnoreLegacy;
			licenseServerHostNameOrIPAddress = source.licenseServerHostNameOrIPAddress;
			licenseServerPortNumber = source.licenseServerPortNumber;
			licenseType = source.licenseType;
			licenseUseDefaultPortNumber = source.licenseUseDefaultPortNumber;
			licenseDisableAutoCheckout = source.licenseDisableAutoCheckout;
			// The list is cleared first so plugins from earlier calls do not remain. Each source
			// plugin then becomes a fresh Plugin filled through Plugin.Set, in the same order.
			plugins.Clear();
			for (int i = 0; i < source.plugins.Count; i++)
			{
				Plugin plugin = new Plugin();
				plugin.Set(source.plugins[i]);
				plugins.Add(plugin);
			}
		}

		/// <summary>
		/// Runs range checks in a fixed order and stops at the first failure. It shows a translated
		/// "Data Validation" message box and returns false. generalProperties turns on the plot
		/// size, backup and undo checks, and reportProperties turns on the symbol size, line width
		/// and metafile checks. With both false it returns true without checking anything. For
		/// example, with backupInterval 5, the plot size checks pass, the backup check fails, a
		/// message is shown and false is returned. Any invalid report value is then not reported
		/// until a later call.
		/// </summary>
		public bool Validate(bool generalProperties, bool reportProperties)
		{
			// Width and height are tested separately, each against 100 pixels. The defaults of 800
			// and 600 pass.
			if (generalProperties && screenPlotMinimumWidth < 100)
			{
				MessageHelper.ShowMessage(Translator.Translate("Screen plot minimum width must be >= 100 pixels"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			if (generalProperties && screenPlotMinimumHeight < 100)
			{
				MessageHelper.ShowMessage(Translator.Translate("Screen plot minimum height must be >= 100 pixels"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			// Both ends are inclusive. For example, 10 and 6000 pass, while 9.5 and 6000.1 fail.
			if (generalProperties && (backupInterval < 10.0 || backupInterval > 6000.0))
			{
				MessageHelper.ShowMessage(Translator.Translate("Project backup interval must be >= 10 and <= 6000 minutes"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			// Inclusive range. 0 passes and 11 fails.
			if (generalProperties && (numberUndos < 0 || numberUndos > 10))
			{
				MessageHelper.ShowMessage(Translator.Translate("Maximum number of undos must be between 0 and 10"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			// The three symbol size limits share the same floor of 0.1. The default is 1.0.
			if (reportProperties && diagramReportMaxFTSymbolSize < 0.1)
			{
				MessageHelper.ShowMessage(Translator.Translate("Maximum fault tree symbol size must be >= 0.1"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			if (reportProperties && diagramReportMaxRBDSymbolSize < 0.1)
			{
				MessageHelper.ShowMessage(Translator.Translate("Maximum RBD symbol size must be >= 0.1"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			if (reportProperties && diagramReportMaxMarkovSymbolSize < 0.1)
			{
				MessageHelper.ShowMessage(Translator.Translate("Maximum Markov symbol size must be >= 0.1"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			// The floor is 0.25. The default of 0.5 passes.
			if (reportProperties && diagramReportLineWidth < 0.25)
			{
				MessageHelper.ShowMessage(Translator.Translate("Line width must be >= 0.25"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			if (reportProperties && metafilePageWidth < 1.0)
			{
				MessageHelper.ShowMessage(Translator.Translate("Metafile page width must be >= 1 inch"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			if (reportProperties && metafilePageHeight < 1.0)
			{
				MessageHelper.ShowMessage(Translator.Translate("Metafile page height must be >= 1 inch"), Translator.Translate("Data Validation"), MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
				return false;
			}
			// Reached only if every enabled check passed.
			return true;
		}

		/// <summary>
		/// Counts the enum's declared members with Enum.GetValues, which gives 3 here. Adding a
		/// member to ReportIdentificationMode raises the count with no change to this method.
		/// </summary>
		public static int GetNoReportIdentificationModes()
		{
			return Enum.GetValues(typeof(ReportIdentificationMode)).Length;
		}

		/// <summary>
		/// Maps each mode to a label passed through Translator.Translate. The caller gets the
		/// translated text, not the enum name.
		/// </summary>
		public static string GetReportIdentificationModeText(ReportIdentificationMode mode)
		{
			if (mode == ReportIdentificationMode.ID)
			{
				return Translator.Translate("ID");
			}
			if (mode == ReportIdentificationMode.DESCRIPTION)
			{
				return Translator.Translate("Description");
			}
			if (mode == ReportIdentificationMode.IDANDDESCRIPTION)
			{
				return Translator.Translate("ID and description");
			}
			// Reached only for a value outside the three declared members, such as an int cast to
			// the enum. It gives an empty label instead of throwing.
			return "";
		}
		
		/// <summary>
		/// Builds the next free name of the form "Plugin" plus a number. It takes one more than the
		/// highest number found after a case-insensitive "Plugin" prefix. Gaps are not reused: with
		/// "Plugin1", "plugin5" and "Other", the highest is 5, so the result is "Plugin6". With no
		/// plugins, or none that match, the result is "Plugin1".
		/// </summary>
		public string GetNewPluginID()
		{
			int iPlugin = 0;
			for (int i = 0; i < plugins.Count; ++i)
			{
				// The length must exceed 6, so a name that is exactly "Plugin" has no suffix to
				// parse and is skipped. The prefix test ignores case, so "PLUGIN3" counts.
				if (plugins[i].Name.Length > 6 && ValueConverter.CompareIgnoreCase(plugins[i].Name.Substring(0, 6), "Plugin") == 0)
				{
					// The part after the six-character prefix is turned into a number by
					// ValueConverter.ParseInt. Only a result above the current maximum changes
					// iPlugin.
					int plugin = ValueConverter.ParseInt(plugins[i].Name.Substring(6));
					if (plugin > iPlugin)
					{
						iPlugin = plugin;
					}
				}
			}
			// The number is formatted through ValueConverter.FormatInteger before it is appended
			// to the prefix.
			return "Plugin" + ValueConverter.FormatInteger(iPlugin + 1);
		}

		/// <summary>
		/// Finds a plugin by name with a case-insensitive comparison. It returns the first match,
		/// so if two plugins differ only in case, the earlier one wins.
		/// </summary>
		public int GetPluginIndex(string name)
		{
			for (int i = 0; i < plugins.Count; i++)
			{
				if (ValueConverter.CompareIgnoreCase(plugins[i].Name, name) == 0)
				{
					return i;
				}
			}
			// -1 means no plugin has that name. This includes the case of an empty list.
			return -1;
		}

	}
}
