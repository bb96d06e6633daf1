/*
 * Declares a Form subclass that holds a ProjectKind selector, a FaultTreeModel reference, two
 * flags and one field for every control on its tab pages. These pages cover project details,
 * notes, precision, diagram views, colours, fonts, calculation, phases, library options, rankings,
 * headers, allocation, consequences, event groups, data links and further settings. Only Kind,
 * isLoaded and cellEditingEnabled have initializers. Every control field and data therefore start
 * as null and must be assigned before any member of them is touched, or the access throws
 * NullReferenceException. Many controls repeat in fixed-size numbered rows, mostly ten, sometimes
 * three, six or sixteen, so the number of rows each page can show is set by the fields themselves.
 */
using System.Windows.Forms;

internal partial class ProjectForm : System.Windows.Forms.Form
{
    /// <summary>
    /// Names the 51 values Kind can take. The members have no explicit values, so they take
    /// consecutive integers from 0 in declaration order: Project is 0, Notes is 1, Precision is 2,
    /// FTColors is 17 and SSAHeadersFunction is 50. Inserting or reordering a member shifts the
    /// integer of every member after it, which changes the meaning of any kind stored or compared
    /// as a number.
    /// </summary>
    public enum ProjectKind
    {
        /// <summary>
        /// Project is 0, which is also the default value of any ProjectKind field, array element or
        /// variable never assigned, so an unset kind reads as Project.
        /// </summary>
        Project,
        Notes,
        Precision,
        RBDGeneral,
        RBDView,
        FTView,
        ETView,
        MarkovView,
        FTSetsGeneration,
        RBDSetsGeneration,
        FTMarkovConfidence,
        FTET,
        ETSensitivityAnalysis,
        ETImportanceAnalysis,
        RBDCalculation,
        RBDPhases,
        RBDLibrary,
        FTColors,
        ETColors,
        MarkovColors,
        FTFonts,
        ETFonts,
        MarkovFonts,
        PNColors,
        PNFonts,
        /// <summary>
        /// PNView is 25, since it is the 26th member counting from Project at 0.
        /// </summary>
        PNView,
        PNSets,
        PNPhases,
        PNReliability,
        PNConnections,
        PNGeneral,
        PDView,
        PDConnections,
        PDGeneral,
        PDPhases,
        /// <summary>
        /// FMRankings is 35; the FM members run from 35 to 40 in this order: rankings, three header
        /// kinds, view, general.
        /// </summary>
        FMRankings,
        FMHeaderBlock,
        FMHeaderSystem,
        FMHeaderMode,
        FMView,
        FMGeneral,
        /// <summary>
        /// Allocation is 41 and AllocationView is 42.
        /// </summary>
        Allocation,
        AllocationView,
        Consequences,
        EventGroups,
        DataLinks,
        PDFidesPhases,
        PDFidesRuggedising,
        SSAGeneral,
        SSAHeadersFailure,
        /// <summary>
        /// SSAHeadersFunction is 50, the highest value. Casting an int outside 0 to 50 to
        /// ProjectKind does not throw, but yields a value that matches no named member, so
        /// Enum.IsDefined returns false for it.
        /// </summary>
        SSAHeadersFunction
    };

    /// <summary>
    /// A public field on an internal class, so any code in the same assembly can read or overwrite
    /// it at any time. As a plain field it raises no event when it changes, so nothing reacts to a
    /// new value unless code reads Kind again. It starts as Project, value 0.
    /// </summary>
    public ProjectKind Kind = ProjectKind.Project;
    /// <summary>
    /// Starts null, because it has no initializer; any member access on it before an assignment
    /// throws NullReferenceException.
    /// </summary>
    private FaultTreeModel data;
    /// <summary>
    /// Starts false; the initializer gives the same value a bool field gets by default.
    /// </summary>
    private bool isLoaded = false;
    /// <summary>
    /// Starts false, like isLoaded. Both flags are instance fields, so each form object keeps its
    /// own pair.
    /// </summary>
    private bool cellEditingEnabled = false;
    /// <summary>
    /// Null until assigned. As an IContainer it can gather non-control components so that disposing
    /// the container disposes all of them together.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Holds the main set of tabs. Each TabPage field below is a separate object and appears on
    /// screen only once it is added to a TabControl's TabPages collection. The order of that
    /// collection, not the order of these fields, sets the order of the tabs.
    /// </summary>
    private TabControl tabControl;
    private TabPage projectTab;
    /// <summary>
    /// TextBox.Text is always a string and can be empty. The control does no trimming, so leading
    /// or trailing spaces typed by the user stay in the value.
    /// </summary>
    private TextBox projectName;
    private Label idLabel;
    private Label descriptionLabel;
    /// <summary>
    /// Description text; a TextBox holds at most MaxLength characters, 32767 by default, unless
    /// MaxLength is changed.
    /// </summary>
    private TextBox description;
    private Button cancel;
    private Button okButton;
    private TabPage notesTab;
    private TabPage precisionTab;
    private Label label1;
    /// <summary>
    /// compiledBy and approvedBy are plain text boxes; any check on their content, such as
    /// non-empty, has to be done by code that reads them.
    /// </summary>
    private TextBox compiledBy;
    private Label label3;
    private TextBox notes;
    private Label label2;
    private TextBox approvedBy;
    /// <summary>
    /// A TreeView holds its items in Nodes, a tree of TreeNode objects, and is empty until nodes
    /// are added. SelectedNode is null while nothing is selected.
    /// </summary>
    private TreeView rcmLabelsList;
    private Label label4;
    private System.Windows.Forms.GroupBox groupBox4;
    private System.Windows.Forms.GroupBox groupBox3;
    /// <summary>
    /// The precision radio buttons form two groups: Exponent or Automatic, and fixed 2, 3, 4,
    /// 6 and 9 digit choices, with no 5, 7 or 8.
    /// </summary>
    private System.Windows.Forms.RadioButton precisionExponent;
    /// <summary>
    /// With AutoCheck at its default of true, checking one RadioButton unchecks the others that
    /// share its parent container. The precision buttons therefore behave as one choice per
    /// container they sit in.
    /// </summary>
    private System.Windows.Forms.RadioButton precisionAutomatic;
    /// <summary>
    /// Declared from 9 down to 2; field order has no effect at run time, since none of these fields
    /// has an initializer to run in sequence.
    /// </summary>
    private System.Windows.Forms.RadioButton precision9;
    private System.Windows.Forms.RadioButton precision6;
    private System.Windows.Forms.RadioButton precision4;
    private System.Windows.Forms.RadioButton precision3;
    private System.Windows.Forms.RadioButton precision2;
    private System.Windows.Forms.TabPage rbdftetmkvFontsTab;
    /// <summary>
    /// fontsResetAll sits beside the fontsList tree, with button6 and button7 declared between
    /// them.
    /// </summary>
    private System.Windows.Forms.Button fontsResetAll;
    private System.Windows.Forms.Button button6;
    private System.Windows.Forms.Button button7;
    /// <summary>
    /// Font entries live as TreeNode objects in this TreeView's Nodes collection; a node's Tag can
    /// carry any object beside its text.
    /// </summary>
    private System.Windows.Forms.TreeView fontsList;
    private System.Windows.Forms.TabPage rbdftetmkvColorsTab;
    /// <summary>
    /// colorsResetAll and colorsList mirror the font pair declared just above, each with two more
    /// buttons declared between them.
    /// </summary>
    private System.Windows.Forms.Button colorsResetAll;
    private System.Windows.Forms.Button button8;
    private System.Windows.Forms.Button button9;
    private System.Windows.Forms.TreeView colorsList;
    private System.Windows.Forms.TabPage ftViewTab;
    private System.Windows.Forms.TabPage rbdViewTab;
    private System.Windows.Forms.CheckBox rbdftetShowDescWithBitmaps;
    private System.Windows.Forms.CheckBox rbdftetShowArrows;
    private System.Windows.Forms.TabPage etViewTab;
    private System.Windows.Forms.TabPage markovViewTab;
    private System.Windows.Forms.Label label6;
    /// <summary>
    /// A ComboBox reports SelectedIndex as -1 while no item is selected. Code that reads the grid
    /// alignment by index must handle -1 before using it to index a list.
    /// </summary>
    private System.Windows.Forms.ComboBox ftGridAlignment;
    private System.Windows.Forms.CheckBox ftDisableDescriptions;
    private System.Windows.Forms.CheckBox ftDisableDescriptionReformat;
    private System.Windows.Forms.Label label5;
    /// <summary>
    /// ftDisplayedGateResultsCombo and ftDisplayedEventResultsCombo are separate combos, so gate
    /// results and event results are chosen on their own.
    /// </summary>
    private System.Windows.Forms.ComboBox ftDisplayedGateResultsCombo;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.ComboBox ftPopUpSymbol;
    /// <summary>
    /// The ft display options below are independent CheckBoxes. Checked is a plain bool, and with
    /// ThreeState left false, CheckState never reaches Indeterminate.
    /// </summary>
    private System.Windows.Forms.CheckBox ftShowCCFTags;
    private System.Windows.Forms.CheckBox ftShowCCFParameters;
    private System.Windows.Forms.CheckBox ftShowSequencingStatus;
    private System.Windows.Forms.CheckBox ftShowCCFModelID;
    private System.Windows.Forms.CheckBox ftShowIEC;
    private System.Windows.Forms.CheckBox ftShowGenericDataID;
    private System.Windows.Forms.CheckBox ftShowEventFailureParameters;
    private System.Windows.Forms.CheckBox ftDisableTransferTags;
    private System.Windows.Forms.CheckBox ftDisablePaging;
    private System.Windows.Forms.CheckBox ftShowRepeatBars;
    private System.Windows.Forms.CheckBox ftShowIDBorders;
    private System.Windows.Forms.CheckBox ftShowGrid;
    /// <summary>
    /// The et display options are independent CheckBoxes like the ft ones, and etShowGrid is
    /// declared further down beside the Markov options.
    /// </summary>
    private System.Windows.Forms.CheckBox etShowBorders;
    private System.Windows.Forms.CheckBox etShowTotalFrequency;
    private System.Windows.Forms.CheckBox etShowColumnProbability;
    private System.Windows.Forms.CheckBox etShowProbabilityColumn;
    private System.Windows.Forms.CheckBox etShowBranchType;
    private System.Windows.Forms.CheckBox etShowProbabilityOnBranches;
    private System.Windows.Forms.CheckBox etShowBranchName;
    private System.Windows.Forms.CheckBox etShowColumnNames;
    private System.Windows.Forms.CheckBox etShowPartialProbability;
    /// <summary>
    /// Six Markov display CheckBoxes, each read on its own through Checked.
    /// </summary>
    private System.Windows.Forms.CheckBox markovShowStateLongDesc;
    private System.Windows.Forms.CheckBox markovShowMeanStateP;
    private System.Windows.Forms.CheckBox markovShowInitialStateP;
    private System.Windows.Forms.CheckBox markovShowLifetimeStateP;
    private System.Windows.Forms.CheckBox markovShowGrid;
    private System.Windows.Forms.CheckBox markovShowParams;
    private System.Windows.Forms.Label label9;
    private System.Windows.Forms.Label label8;
    private System.Windows.Forms.CheckBox etShowGrid;
    /// <summary>
    /// Sets generation, calculation, phases and confidence each have their own TabPage object.
    /// </summary>
    private System.Windows.Forms.TabPage ftetSetsGenerationTab;
    private System.Windows.Forms.TabPage rbdftetCalculationTab;
    private System.Windows.Forms.TabPage rbdftetPhasesTab;
    private System.Windows.Forms.TabPage confidenceTab;
    private System.Windows.Forms.GroupBox groupBox5;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.GroupBox groupBox6;
    /// <summary>
    /// Each cut-off CheckBox sits next to a text box for its value; a CheckBox's Checked state and
    /// the text box's Text are separate properties, and either can change without the other.
    /// </summary>
    private System.Windows.Forms.CheckBox successStateCutOffOn;
    private System.Windows.Forms.GroupBox groupBox11;
    private System.Windows.Forms.CheckBox consequenceCutOffOn;
    private System.Windows.Forms.GroupBox groupBox12;
    private System.Windows.Forms.CheckBox probabilityCutOffOn;
    private System.Windows.Forms.CheckBox orderCutOffOn;
    private System.Windows.Forms.CheckBox excludeSuccess;
    /// <summary>
    /// The cut-off is held as text and must be parsed before use. double.Parse throws
    /// FormatException on empty or malformed text, where double.TryParse returns false instead.
    /// Parsing uses the current culture unless one is passed: with the default styles, "1,5" reads
    /// as 15 under en-US, where the comma is a group separator, and as 1.5 under de-DE.
    /// </summary>
    private System.Windows.Forms.TextBox frequencyCutOff;
    private System.Windows.Forms.Label frequencyCutOffLabel;
    /// <summary>
    /// Same text-to-number handling as frequencyCutOff; "1e-6" parses to 0.000001 because the
    /// default double styles allow an exponent.
    /// </summary>
    private System.Windows.Forms.TextBox unavailabilityCutOff;
    private System.Windows.Forms.Label unavailabilityCutOffLabel;
    /// <summary>
    /// An order limit typed as text. int.Parse with its default Integer style rejects "2.0" and
    /// "2e1" with FormatException, and a value above 2147483647 with OverflowException.
    /// </summary>
    private System.Windows.Forms.TextBox orderCutOff;
    private System.Windows.Forms.Label orderCutOffLabel;
    /// <summary>
    /// probabilityFactor and frequencyFactor are text boxes holding factor values, parsed the same
    /// way as the cut-offs above.
    /// </summary>
    private System.Windows.Forms.TextBox probabilityFactor;
    private System.Windows.Forms.Label probabilityFactorLabel;
    private System.Windows.Forms.CheckBox autoSequencePriorityAnd;
    private System.Windows.Forms.CheckBox visibleETConsequenceOnly;
    private System.Windows.Forms.CheckBox implicitHouseEvents;
    private System.Windows.Forms.TextBox frequencyFactor;
    private System.Windows.Forms.Label frequencyFactorLabel;
    private System.Windows.Forms.Button customOptionsButton;
    /// <summary>
    /// With AutoCheck at its default, customApproximationMethod and defaultApproximationMethod
    /// exclude each other only when they share a parent container. Checked holds whichever one is
    /// selected.
    /// </summary>
    private System.Windows.Forms.RadioButton customApproximationMethod;
    private System.Windows.Forms.RadioButton defaultApproximationMethod;
    private System.Windows.Forms.GroupBox groupBox13;
    /// <summary>
    /// Count of intermediate points as text; parse as an integer, where a negative entry such as
    /// "-3" parses without error and needs its own range check.
    /// </summary>
    private System.Windows.Forms.TextBox noIntermediatePoints;
    private System.Windows.Forms.Label noIntermediateLabel;
    private System.Windows.Forms.CheckBox timeDependentOn;
    private System.Windows.Forms.GroupBox groupBox14;
    private System.Windows.Forms.GroupBox groupBox15;
    private System.Windows.Forms.CheckBox importanceUseRare;
    private System.Windows.Forms.GroupBox groupBox18;
    /// <summary>
    /// Lifetime as text, parsed like the cut-offs; "0" parses to zero without error, so any rule
    /// against a zero lifetime has to be applied after parsing.
    /// </summary>
    private System.Windows.Forms.TextBox rbdftetLifetime;
    private System.Windows.Forms.Label rbdftetLifetimeLabel;
    private System.Windows.Forms.Label label25;
    private System.Windows.Forms.Label label24;
    /// <summary>
    /// Ten rows of phase controls follow, named 1 to 10 but declared from 10 down to 1, each with a
    /// disabled CheckBox, a duration TextBox and a label. Ten is the most this page can hold, so
    /// more phases need more fields.
    /// </summary>
    private System.Windows.Forms.ComboBox noPhasesCombo;
    private System.Windows.Forms.Label label23;
    /// <summary>
    /// phaseUseAbsolute and setLifetimeToPhaseDur are two independent CheckBoxes; checking one does
    /// not change the other.
    /// </summary>
    private System.Windows.Forms.CheckBox phaseUseAbsolute;
    private System.Windows.Forms.CheckBox setLifetimeToPhaseDur;
    /// <summary>
    /// Phase 10 row: a CheckBox flag and a duration text box that must be parsed to a number before
    /// use.
    /// </summary>
    private System.Windows.Forms.CheckBox phaseDisabled10;
    private System.Windows.Forms.TextBox phaseDuration10;
    private System.Windows.Forms.Label label35;
    private System.Windows.Forms.CheckBox phaseDisabled9;
    private System.Windows.Forms.TextBox phaseDuration9;
    private System.Windows.Forms.Label label34;
    private System.Windows.Forms.CheckBox phaseDisabled8;
    private System.Windows.Forms.TextBox phaseDuration8;
    private System.Windows.Forms.Label label33;
    private System.Windows.Forms.CheckBox phaseDisabled7;
    private System.Windows.Forms.TextBox phaseDuration7;
    private System.Windows.Forms.Label label32;
    private System.Windows.Forms.CheckBox phaseDisabled6;
    private System.Windows.Forms.TextBox phaseDuration6;
    private System.Windows.Forms.Label label31;
    private System.Windows.Forms.CheckBox phaseDisabled5;
    private System.Windows.Forms.TextBox phaseDuration5;
    private System.Windows.Forms.Label label30;
    private System.Windows.Forms.CheckBox phaseDisabled4;
    private System.Windows.Forms.TextBox phaseDuration4;
    private System.Windows.Forms.Label label29;
    private System.Windows.Forms.CheckBox phaseDisabled3;
    private System.Windows.Forms.TextBox phaseDuration3;
    private System.Windows.Forms.Label label28;
    private System.Windows.Forms.CheckBox phaseDisabled2;
    private System.Windows.Forms.TextBox phaseDuration2;
    private System.Windows.Forms.Label label27;
    private System.Windows.Forms.CheckBox phaseDisabled1;
    /// <summary>
    /// Phase 1 row, the last of the ten declared.
    /// </summary>
    private System.Windows.Forms.TextBox phaseDuration1;
    private System.Windows.Forms.Label label26;
    private System.Windows.Forms.CheckBox independentSampling;
    /// <summary>
    /// Number of simulations as text; int.Parse throws OverflowException for 2147483648 or more and
    /// FormatException for an empty box.
    /// </summary>
    private System.Windows.Forms.TextBox noSimulations;
    private System.Windows.Forms.Label noSimulationsLabel;
    private System.Windows.Forms.CheckBox generalizedDistribution;
    /// <summary>
    /// Random number seed as text; parse it in the type its reader expects, since int.Parse and
    /// long.Parse accept different ranges.
    /// </summary>
    private System.Windows.Forms.TextBox randomNumber;
    private System.Windows.Forms.Label randomNumberLabel;
    private System.Windows.Forms.Label label41;
    /// <summary>
    /// Results bounds, percentile, the two lognormal combos and the MTTF combo each report -1 from
    /// SelectedIndex until an item is chosen.
    /// </summary>
    private System.Windows.Forms.ComboBox resultsBoundsCombo;
    private System.Windows.Forms.Label label40;
    private System.Windows.Forms.ComboBox resultsPercentileCombo;
    private System.Windows.Forms.Label label37;
    private System.Windows.Forms.ComboBox lognormalErrorCombo;
    private System.Windows.Forms.Label label36;
    private System.Windows.Forms.ComboBox lognormalPointCombo;
    private System.Windows.Forms.ComboBox mttfCalculationCombo;
    private System.Windows.Forms.TabPage rbdftetGeneralTab;
    private System.Windows.Forms.CheckBox deleteSelectionAndBelow;
    private System.Windows.Forms.CheckBox checkETBranchProbCons;
    private System.Windows.Forms.CheckBox autoSetETBranchesNull;
    /// <summary>
    /// Delimiter text can be empty or longer than one character, so code that splits or joins cut
    /// sets with it must handle both.
    /// </summary>
    private System.Windows.Forms.TextBox delimiterForCutSets;
    private System.Windows.Forms.Label label42;
    /// <summary>
    /// General editing options as independent CheckBoxes, each read through Checked.
    /// </summary>
    private System.Windows.Forms.CheckBox disableIdenticalGENameChecks;
    private System.Windows.Forms.CheckBox disableDeletionDepChecks;
    private System.Windows.Forms.CheckBox applyStrictInitEnablerChecks;
    /// <summary>
    /// Default model type chosen by index or item, subject to the same -1 case as every other combo
    /// here.
    /// </summary>
    private System.Windows.Forms.ComboBox defaultModelTypeCombo;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.TabPage rbdSetsGenerationTab;
    private System.Windows.Forms.GroupBox groupBox27;
    /// <summary>
    /// The rbd sets generation controls repeat the ft pattern: an implicit house CheckBox, a
    /// default/custom method RadioButton pair with an options button, and two cut-off CheckBox and
    /// TextBox pairs.
    /// </summary>
    private System.Windows.Forms.CheckBox rbdImplicitHouse;
    private System.Windows.Forms.GroupBox groupBox29;
    private System.Windows.Forms.Button rbdCustomOptionsButton;
    private System.Windows.Forms.RadioButton rbdCustomMethod;
    private System.Windows.Forms.RadioButton rbdDefaultMethod;
    private System.Windows.Forms.GroupBox groupBox30;
    /// <summary>
    /// Probability cut-off as text, parsed like frequencyCutOff and with the same culture rule.
    /// </summary>
    private System.Windows.Forms.TextBox rbdQCutOff;
    private System.Windows.Forms.Label rbdQCutOffLabel;
    private System.Windows.Forms.CheckBox rbdProbabilityCutOffOn;
    private System.Windows.Forms.GroupBox groupBox31;
    /// <summary>
    /// Order cut-off as text, parsed as an integer like orderCutOff.
    /// </summary>
    private System.Windows.Forms.TextBox rbdOrderCutOff;
    private System.Windows.Forms.Label rbdOrderCutOffLabel;
    private System.Windows.Forms.CheckBox rbdOrderOn;
    private System.Windows.Forms.GroupBox groupBox16;
    /// <summary>
    /// Sensitivity percentage as text; "10" and "10%" differ, and double.Parse rejects the second
    /// with FormatException.
    /// </summary>
    private System.Windows.Forms.TextBox sensitivityPC;
    private System.Windows.Forms.Label sensitivityPCLabel;
    private System.Windows.Forms.GroupBox groupBox10;
    /// <summary>
    /// The CCF analysis combo is paired with two CheckBoxes; the combo's selection and the
    /// CheckBoxes' Checked values are read separately.
    /// </summary>
    private System.Windows.Forms.ComboBox ccfAnalysisCombo;
    private System.Windows.Forms.CheckBox adjustIndependentQ;
    private System.Windows.Forms.CheckBox performCCFAnalysis;
    private System.Windows.Forms.GroupBox groupBox8;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.ComboBox dormantFailureModelCombo;
    private System.Windows.Forms.GroupBox groupBox9;
    private System.Windows.Forms.Label label14;
    /// <summary>
    /// Maximum number of sorted sets as text, parsed as an integer; sortSetsCombo holds the sort
    /// choice beside it.
    /// </summary>
    private System.Windows.Forms.TextBox maximumSortedSets;
    private System.Windows.Forms.Label maxSortedSetsLabel;
    private System.Windows.Forms.ComboBox sortSetsCombo;
    private System.Windows.Forms.TabPage rbdftetLibraryTab;
    private System.Windows.Forms.GroupBox groupBox19;
    /// <summary>
    /// Sixteen library CheckBoxes run from here to libraryRenameMarkov, with label15 declared among
    /// them. Each holds its own Checked value.
    /// </summary>
    private System.Windows.Forms.CheckBox libraryRenameGeneric;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.CheckBox libraryRenameCCFGroup;
    private System.Windows.Forms.CheckBox libraryRenameCCF;
    private System.Windows.Forms.CheckBox libraryRenameGenericGroup;
    private System.Windows.Forms.CheckBox libraryTransferLabels;
    private System.Windows.Forms.CheckBox libraryReplaceET;
    private System.Windows.Forms.CheckBox libraryRenameBitmapType;
    private System.Windows.Forms.CheckBox libraryRenameBitmap;
    private System.Windows.Forms.CheckBox libraryRenameWeibullSetType;
    private System.Windows.Forms.CheckBox libraryRenameWeibullSet;
    private System.Windows.Forms.CheckBox libraryRenameGate;
    private System.Windows.Forms.CheckBox libraryRenameConsequence;
    private System.Windows.Forms.CheckBox libraryRenamePrimaryEventGroup;
    private System.Windows.Forms.CheckBox libraryRenamePrimaryEvent;
    private System.Windows.Forms.CheckBox libraryRenameMarkovGroup;
    private System.Windows.Forms.CheckBox libraryRenameMarkov;

    /// <summary>
    /// A NumericUpDown Value is a decimal kept between Minimum and Maximum, 0 and 100 by default.
    /// Using it as an int or float line weight needs an explicit cast, and a fraction is dropped,
    /// not rounded, when cast to int.
    /// </summary>
    private System.Windows.Forms.NumericUpDown etColumnLineWeight;
    /// <summary>
    /// Branch line weight, same decimal range and cast rule as etColumnLineWeight.
    /// </summary>
    private System.Windows.Forms.NumericUpDown etBranchLineWeight;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.ComboBox ftDisplayedEventResultsCombo;
    private System.Windows.Forms.CheckBox ftShowEventRepairParameters;
    /// <summary>
    /// ft line weight, a decimal NumericUpDown like the et ones; Increment defaults to 1, so the
    /// arrows step by whole units.
    /// </summary>
    private System.Windows.Forms.NumericUpDown ftLineWeight;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.Label label7;
    /// <summary>
    /// rbdPopUpSymbol and the two rbd results combos follow the ft combos' pattern, each with -1 as
    /// its empty selection.
    /// </summary>
    private System.Windows.Forms.ComboBox rbdPopUpSymbol;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.ComboBox rbdDisplayedComponentResultsCombo;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.ComboBox rbdDisplayedSystemResultsCombo;
    /// <summary>
    /// rbd display CheckBoxes, independent of the ft ones even where the names match, such as
    /// rbdShowCCFTags and ftShowCCFTags.
    /// </summary>
    private System.Windows.Forms.CheckBox rbdShowCCFTags;
    private System.Windows.Forms.CheckBox rbdShowCCFParameters;
    private System.Windows.Forms.CheckBox rbdShowCCFModelIds;
    private System.Windows.Forms.CheckBox rbdShowFailureModelIds;
    private System.Windows.Forms.CheckBox rbdShowGrid;
    private System.Windows.Forms.CheckBox rbdShowComponentRepairParameters;
    private System.Windows.Forms.CheckBox rbdShowComponentFailureParameters;
    private System.Windows.Forms.CheckBox rbdShowLCNs;
    private System.Windows.Forms.CheckBox rbdShowNodeIDs;
    /// <summary>
    /// pdGeneralTab and pdPhasesTab are separate pages from the rbdftet ones, with their own ten
    /// phase rows below.
    /// </summary>
    private System.Windows.Forms.TabPage pdGeneralTab;
    private System.Windows.Forms.TabPage pdPhasesTab;
    /// <summary>
    /// pdPhaseCalculationOn is one CheckBox for the whole pd phase page, apart from the per-row
    /// disabled CheckBoxes.
    /// </summary>
    private System.Windows.Forms.CheckBox pdPhaseCalculationOn;
    /// <summary>
    /// pd phase rows run from 10 down to 1, each with a disabled CheckBox, a duration TextBox and a
    /// label, as on the rbdftet phases page.
    /// </summary>
    private System.Windows.Forms.CheckBox pdPhaseDisabled10;
    private System.Windows.Forms.TextBox pdPhaseDuration10;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.CheckBox pdPhaseDisabled9;
    private System.Windows.Forms.TextBox pdPhaseDuration9;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.CheckBox pdPhaseDisabled8;
    private System.Windows.Forms.TextBox pdPhaseDuration8;
    private System.Windows.Forms.Label label22;
    private System.Windows.Forms.CheckBox pdPhaseDisabled7;
    private System.Windows.Forms.TextBox pdPhaseDuration7;
    private System.Windows.Forms.Label label38;
    private System.Windows.Forms.CheckBox pdPhaseDisabled6;
    private System.Windows.Forms.TextBox pdPhaseDuration6;
    private System.Windows.Forms.Label label39;
    private System.Windows.Forms.CheckBox pdPhaseDisabled5;
    private System.Windows.Forms.TextBox pdPhaseDuration5;
    private System.Windows.Forms.Label label43;
    private System.Windows.Forms.CheckBox pdPhaseDisabled4;
    private System.Windows.Forms.TextBox pdPhaseDuration4;
    private System.Windows.Forms.Label label44;
    private System.Windows.Forms.CheckBox pdPhaseDisabled3;
    private System.Windows.Forms.TextBox pdPhaseDuration3;
    private System.Windows.Forms.Label label45;
    private System.Windows.Forms.CheckBox pdPhaseDisabled2;
    private System.Windows.Forms.TextBox pdPhaseDuration2;
    private System.Windows.Forms.Label label46;
    private System.Windows.Forms.CheckBox pdPhaseDisabled1;
    private System.Windows.Forms.TextBox pdPhaseDuration1;
    private System.Windows.Forms.Label label47;
    private System.Windows.Forms.Label label48;
    private System.Windows.Forms.Label label49;
    /// <summary>
    /// pdNoPhases reports -1 until an item is chosen, like every ComboBox here.
    /// </summary>
    private System.Windows.Forms.ComboBox pdNoPhases;
    private System.Windows.Forms.Label label50;
    private System.Windows.Forms.Label label54;
    /// <summary>
    /// Each pd phase has four environment combos: NonOp, GjbEnv, MilEnv and BelEnv. They are
    /// declared for phase 1, then 3, then 2, then 10 down to 4, which makes forty combos in all.
    /// The declaration order has no run-time effect.
    /// </summary>
    private System.Windows.Forms.ComboBox pdPhaseNonOp1;
    private System.Windows.Forms.Label label53;
    private System.Windows.Forms.ComboBox pdPhaseGjbEnv1;
    private System.Windows.Forms.Label label52;
    private System.Windows.Forms.ComboBox pdPhaseMilEnv1;
    private System.Windows.Forms.Label label51;
    private System.Windows.Forms.ComboBox pdPhaseBelEnv1;
    private System.Windows.Forms.ComboBox pdPhaseNonOp3;
    private System.Windows.Forms.ComboBox pdPhaseGjbEnv3;
    private System.Windows.Forms.ComboBox pdPhaseMilEnv3;
    private System.Windows.Forms.ComboBox pdPhaseBelEnv3;
    private System.Windows.Forms.ComboBox pdPhaseNonOp2;
    private System.Windows.Forms.ComboBox pdPhaseGjbEnv2;
    private System.Windows.Forms.ComboBox pdPhaseMilEnv2;
    private System.Windows.Forms.ComboBox pdPhaseBelEnv2;
    private System.Windows.Forms.Label label56;
    /// <summary>
    /// Ten phase temperature text boxes, declared 10 down to 1. Each must be parsed; a negative
    /// entry such as "-40" parses because the default double styles allow a leading sign.
    /// </summary>
    private System.Windows.Forms.TextBox pdPhaseTemp10;
    private System.Windows.Forms.TextBox pdPhaseTemp9;
    private System.Windows.Forms.TextBox pdPhaseTemp8;
    private System.Windows.Forms.TextBox pdPhaseTemp7;
    private System.Windows.Forms.TextBox pdPhaseTemp6;
    private System.Windows.Forms.TextBox pdPhaseTemp5;
    private System.Windows.Forms.TextBox pdPhaseTemp4;
    private System.Windows.Forms.TextBox pdPhaseTemp3;
    private System.Windows.Forms.TextBox pdPhaseTemp2;
    private System.Windows.Forms.TextBox pdPhaseTemp1;
    private System.Windows.Forms.Label label55;
    private System.Windows.Forms.ComboBox pdPhaseNonOp10;
    private System.Windows.Forms.ComboBox pdPhaseGjbEnv10;
    private System.Windows.Forms.ComboBox pdPhaseMilEnv10;
    private System.Windows.Forms.ComboBox pdPhaseBelEnv10;
    private System.Windows.Forms.ComboBox pdPhaseNonOp9;
    private System.Windows.Forms.ComboBox pdPhaseGjbEnv9;
    private System.Windows.Forms.ComboBox pdPhaseMilEnv9;
    private System.Windows.Forms.ComboBox pdPhaseBelEnv9;
    private System.Windows.Forms.ComboBox pdPhaseNonOp8;
    private System.Windows.Forms.ComboBox pdPhaseGjbEnv8;
    private System.Windows.Forms.ComboBox pdPhaseMilEnv8;
    private System.Windows.Forms.ComboBox pdPhaseBelEnv8;
    private System.Windows.Forms.ComboBox pdPhaseNonOp7;
    private System.Windows.Forms.ComboBox pdPhaseGjbEnv7;
    private System.Windows.Forms.ComboBox pdPhaseMilEnv7;
    private System.Windows.Forms.ComboBox pdPhaseBelEnv7;
    private System.Windows.Forms.ComboBox pdPhaseNonOp6;
    private System.Windows.Forms.ComboBox pdPhaseGjbEnv6;
    private System.Windows.Forms.ComboBox pdPhaseMilEnv6;
    private System.Windows.Forms.ComboBox pdPhaseBelEnv6;
    private System.Windows.Forms.ComboBox pdPhaseNonOp5;
    private System.Windows.Forms.ComboBox pdPhaseGjbEnv5;
    private System.Windows.Forms.ComboBox pdPhaseMilEnv5;
    private System.Windows.Forms.ComboBox pdPhaseBelEnv5;
    private System.Windows.Forms.ComboBox pdPhaseNonOp4;
    private System.Windows.Forms.ComboBox pdPhaseGjbEnv4;
    private System.Windows.Forms.ComboBox pdPhaseMilEnv4;
    private System.Windows.Forms.ComboBox pdPhaseBelEnv4;
    private System.Windows.Forms.GroupBox groupBox21;
    /// <summary>
    /// A version combo for the general pd page; another version combo, pdMil217PlusVersion, is
    /// declared later and read on its own.
    /// </summary>
    private System.Windows.Forms.ComboBox pdTelcordiaVersion;
    private System.Windows.Forms.Label label59;
    private System.Windows.Forms.GroupBox groupBox20;
    /// <summary>
    /// Separate combos for the MTTR unit and the rate unit; changing one does not touch the other.
    /// </summary>
    private System.Windows.Forms.ComboBox pdMttrUnitCombo;
    private System.Windows.Forms.ComboBox pdRateUnitCombo;
    private System.Windows.Forms.Label label57;
    private System.Windows.Forms.Label label58;
    /// <summary>
    /// Target rate, lifetime, burn-in temperature and burn-in time are text fields, each parsed
    /// separately, so one bad entry does not stop the others from parsing.
    /// </summary>
    private System.Windows.Forms.TextBox pdTargetRate;
    private System.Windows.Forms.Label label63;
    private System.Windows.Forms.TextBox pdLifetime;
    private System.Windows.Forms.Label label62;
    private System.Windows.Forms.TextBox pdSystemBurninTemp;
    private System.Windows.Forms.Label label61;
    private System.Windows.Forms.TextBox pdSystemBurninTime;
    private System.Windows.Forms.Label label60;
    /// <summary>
    /// Four pd general option CheckBoxes, each independent.
    /// </summary>
    private System.Windows.Forms.CheckBox pdDisableParamInheritanceOnPaste;
    private System.Windows.Forms.CheckBox pdDeratingOn;
    private System.Windows.Forms.CheckBox pdGJBPartsCount;
    private System.Windows.Forms.CheckBox pdSystemRedundancy;
    private System.Windows.Forms.TabPage pdViewTab;
    /// <summary>
    /// Sixteen pd view CheckBoxes run from here to pdShowStandard, each read through Checked.
    /// </summary>
    private System.Windows.Forms.CheckBox pdShowRI;
    private System.Windows.Forms.CheckBox pdShowFYM;
    private System.Windows.Forms.CheckBox pdShowContribution;
    private System.Windows.Forms.CheckBox pdShowA;
    private System.Windows.Forms.CheckBox pdShowQ;
    private System.Windows.Forms.CheckBox pdShowMTTR;
    private System.Windows.Forms.CheckBox pdShowMTTF;
    private System.Windows.Forms.CheckBox pdShowRate;
    private System.Windows.Forms.CheckBox pdShowQuantity;
    private System.Windows.Forms.CheckBox pdShowAnalyst;
    private System.Windows.Forms.CheckBox pdShowReferenceID;
    private System.Windows.Forms.CheckBox pdShowLCN;
    private System.Windows.Forms.CheckBox pdShowComponentPartNo;
    private System.Windows.Forms.CheckBox pdShowBlockPartNo;
    private System.Windows.Forms.CheckBox pdShowCategory;
    private System.Windows.Forms.CheckBox pdShowStandard;
    private System.Windows.Forms.TabPage pdConnectionsTab;
    private System.Windows.Forms.GroupBox groupBox22;
    /// <summary>
    /// Custom rows come in threes, a keyword, a description and a rate, for rows 1 to 10. Row 1 is
    /// declared first, with its labels, and the rest from 10 down to 2. Only the rate box needs
    /// numeric parsing.
    /// </summary>
    private System.Windows.Forms.TextBox pdCusKeyword1;
    private System.Windows.Forms.Label label66;
    private System.Windows.Forms.Label label65;
    private System.Windows.Forms.Label label64;
    private System.Windows.Forms.TextBox pdCusRate1;
    private System.Windows.Forms.TextBox pdCusDescr1;
    private System.Windows.Forms.TextBox pdCusRate10;
    private System.Windows.Forms.TextBox pdCusDescr10;
    private System.Windows.Forms.TextBox pdCusKeyword10;
    private System.Windows.Forms.TextBox pdCusRate9;
    private System.Windows.Forms.TextBox pdCusDescr9;
    private System.Windows.Forms.TextBox pdCusKeyword9;
    private System.Windows.Forms.TextBox pdCusRate8;
    private System.Windows.Forms.TextBox pdCusDescr8;
    private System.Windows.Forms.TextBox pdCusKeyword8;
    private System.Windows.Forms.TextBox pdCusRate7;
    private System.Windows.Forms.TextBox pdCusDescr7;
    private System.Windows.Forms.TextBox pdCusKeyword7;
    private System.Windows.Forms.TextBox pdCusRate6;
    private System.Windows.Forms.TextBox pdCusDescr6;
    private System.Windows.Forms.TextBox pdCusKeyword6;
    private System.Windows.Forms.TextBox pdCusRate5;
    private System.Windows.Forms.TextBox pdCusDescr5;
    private System.Windows.Forms.TextBox pdCusKeyword5;
    private System.Windows.Forms.TextBox pdCusRate4;
    private System.Windows.Forms.TextBox pdCusDescr4;
    private System.Windows.Forms.TextBox pdCusKeyword4;
    private System.Windows.Forms.TextBox pdCusRate3;
    private System.Windows.Forms.TextBox pdCusDescr3;
    private System.Windows.Forms.TextBox pdCusKeyword3;
    private System.Windows.Forms.TextBox pdCusRate2;
    private System.Windows.Forms.TextBox pdCusDescr2;
    private System.Windows.Forms.TextBox pdCusKeyword2;
    private System.Windows.Forms.Label label67;
    /// <summary>
    /// Default analyst name as plain text; it may be empty.
    /// </summary>
    private System.Windows.Forms.TextBox defaultAnalyst;
    private System.Windows.Forms.TabPage fmRankingsTab;
    /// <summary>
    /// A second TabControl, apart from tabControl. A TabPage belongs to one TabControl at a time,
    /// so adding tabPage1, tabPage2 or tabPage3 to another TabPages collection takes it off this
    /// one.
    /// </summary>
    private System.Windows.Forms.TabControl tabControl1;
    private System.Windows.Forms.TabPage tabPage1;
    private System.Windows.Forms.Label label68;
    /// <summary>
    /// Ten severity description boxes, declared from 10 down to 1, with labels interleaved.
    /// </summary>
    private System.Windows.Forms.TextBox sevDes10;
    private System.Windows.Forms.Label label69;
    private System.Windows.Forms.TextBox sevDes9;
    private System.Windows.Forms.Label label70;
    private System.Windows.Forms.TextBox sevDes8;
    private System.Windows.Forms.Label label71;
    private System.Windows.Forms.TextBox sevDes7;
    private System.Windows.Forms.Label label72;
    private System.Windows.Forms.TextBox sevDes6;
    private System.Windows.Forms.Label label73;
    private System.Windows.Forms.TextBox sevDes5;
    private System.Windows.Forms.Label label74;
    private System.Windows.Forms.TextBox sevDes4;
    private System.Windows.Forms.Label label75;
    private System.Windows.Forms.TextBox sevDes3;
    private System.Windows.Forms.Label label76;
    private System.Windows.Forms.TextBox sevDes2;
    private System.Windows.Forms.Label label77;
    private System.Windows.Forms.Label label78;
    private System.Windows.Forms.TextBox sevDes1;
    private System.Windows.Forms.TabPage tabPage2;
    private System.Windows.Forms.Label label79;
    /// <summary>
    /// Ten failure rate text boxes, 10 down to 1, each parsed as a number like the cut-offs, with
    /// the same culture rule.
    /// </summary>
    private System.Windows.Forms.TextBox failureRate10;
    private System.Windows.Forms.TextBox failureRate9;
    private System.Windows.Forms.TextBox failureRate8;
    private System.Windows.Forms.TextBox failureRate7;
    private System.Windows.Forms.TextBox failureRate6;
    private System.Windows.Forms.TextBox failureRate5;
    private System.Windows.Forms.TextBox failureRate4;
    private System.Windows.Forms.TextBox failureRate3;
    private System.Windows.Forms.TextBox failureRate2;
    private System.Windows.Forms.TextBox failureRate1;
    private System.Windows.Forms.Label label80;
    /// <summary>
    /// Ten occurrence description boxes, declared from 10 down to 1.
    /// </summary>
    private System.Windows.Forms.TextBox occDes10;
    private System.Windows.Forms.Label label81;
    private System.Windows.Forms.TextBox occDes9;
    private System.Windows.Forms.Label label82;
    private System.Windows.Forms.TextBox occDes8;
    private System.Windows.Forms.Label label83;
    private System.Windows.Forms.TextBox occDes7;
    private System.Windows.Forms.Label label84;
    private System.Windows.Forms.TextBox occDes6;
    private System.Windows.Forms.Label label85;
    private System.Windows.Forms.TextBox occDes5;
    private System.Windows.Forms.Label label86;
    private System.Windows.Forms.TextBox occDes4;
    private System.Windows.Forms.Label label87;
    private System.Windows.Forms.TextBox occDes3;
    private System.Windows.Forms.Label label88;
    private System.Windows.Forms.TextBox occDes2;
    private System.Windows.Forms.Label label89;
    private System.Windows.Forms.Label label90;
    private System.Windows.Forms.TextBox occDes1;
    private System.Windows.Forms.TabPage tabPage3;
    private System.Windows.Forms.Label label91;
    /// <summary>
    /// Ten detection probability text boxes, 10 down to 1. Parsing gives any double, so "1.5" or
    /// "-0.1" parse without error, and a 0 to 1 bound has to be checked after parsing.
    /// </summary>
    private System.Windows.Forms.TextBox detProb10;
    private System.Windows.Forms.TextBox detProb9;
    private System.Windows.Forms.TextBox detProb8;
    private System.Windows.Forms.TextBox detProb7;
    private System.Windows.Forms.TextBox detProb6;
    private System.Windows.Forms.TextBox detProb5;
    private System.Windows.Forms.TextBox detProb4;
    private System.Windows.Forms.TextBox detProb3;
    private System.Windows.Forms.TextBox detProb2;
    private System.Windows.Forms.TextBox detProb1;
    private System.Windows.Forms.Label label92;
    /// <summary>
    /// Ten detection description boxes, the text partners of detProb1 to detProb10.
    /// </summary>
    private System.Windows.Forms.TextBox detDes10;
    private System.Windows.Forms.Label label93;
    private System.Windows.Forms.TextBox detDes9;
    private System.Windows.Forms.Label label94;
    private System.Windows.Forms.TextBox detDes8;
    private System.Windows.Forms.Label label95;
    private System.Windows.Forms.TextBox detDes7;
    private System.Windows.Forms.Label label96;
    private System.Windows.Forms.TextBox detDes6;
    private System.Windows.Forms.Label label97;
    private System.Windows.Forms.TextBox detDes5;
    private System.Windows.Forms.Label label98;
    private System.Windows.Forms.TextBox detDes4;
    private System.Windows.Forms.Label label99;
    private System.Windows.Forms.TextBox detDes3;
    private System.Windows.Forms.Label label100;
    private System.Windows.Forms.TextBox detDes2;
    private System.Windows.Forms.Label label101;
    private System.Windows.Forms.Label label102;
    private System.Windows.Forms.TextBox detDes1;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.TabPage fmHeadersTab;
    /// <summary>
    /// Header tabs are nested in their own TabControl, with system, block and mode pages.
    /// </summary>
    private System.Windows.Forms.TabControl fmHeadersTabControl;
    private System.Windows.Forms.TabPage fmHeadersSystemTab;
    private System.Windows.Forms.TabPage fmHeadersBlockTab;
    private System.Windows.Forms.TabPage fmHeadersModeTab;
    private System.Windows.Forms.Label label103;
    private System.Windows.Forms.TabPage fmViewTab;
    /// <summary>
    /// Ten fm view CheckBoxes, each independent.
    /// </summary>
    private System.Windows.Forms.CheckBox fmShowSeverity;
    private System.Windows.Forms.CheckBox fmShowFailureRate;
    private System.Windows.Forms.CheckBox fmShowQuantity;
    private System.Windows.Forms.CheckBox fmShowAnalyst;
    private System.Windows.Forms.CheckBox fmShowRefid;
    private System.Windows.Forms.CheckBox fmShowLCN;
    private System.Windows.Forms.CheckBox fmShowPartNumber;
    private System.Windows.Forms.CheckBox fmShowRiskContribution;
    private System.Windows.Forms.CheckBox fmShowCriticality;
    private System.Windows.Forms.CheckBox fmShowApportionment;
    private System.Windows.Forms.TabPage fmGeneralTab;
    /// <summary>
    /// fm general options as independent CheckBoxes; fmFunctionalFailureFMEA, fmShowFailureNet,
    /// fmShowFunctionNet and fmEnableApports are declared further down.
    /// </summary>
    private System.Windows.Forms.CheckBox fmRankPreference;
    private System.Windows.Forms.CheckBox fmDefaultEffectsToSystem;
    private System.Windows.Forms.CheckBox fmRestrictApports;
    private System.Windows.Forms.CheckBox fmAllowBetaEffects;
    private System.Windows.Forms.CheckBox fmAutoGenLCN;
    private System.Windows.Forms.CheckBox fmManuallySetSeverities;
    private System.Windows.Forms.CheckBox fmBlockMethodSumModes;
    private System.Windows.Forms.CheckBox fmUseTextLevelCategories;
    /// <summary>
    /// Risk target and lifetime as text, parsed separately; "0.0" parses to zero without error.
    /// </summary>
    private System.Windows.Forms.TextBox fmRiskTarget;
    private System.Windows.Forms.Label label106;
    private System.Windows.Forms.TextBox fmLifetime;
    private System.Windows.Forms.Label label105;
    /// <summary>
    /// Minimum mode ID length as a decimal NumericUpDown, 0 to 100 by default; cast to int before
    /// using it as a string length.
    /// </summary>
    private System.Windows.Forms.NumericUpDown fmMinimumModeIDLength;
    private System.Windows.Forms.Label label104;
    /// <summary>
    /// fm system description and ID as plain text boxes, either possibly empty.
    /// </summary>
    private System.Windows.Forms.TextBox fmSystemDescription;
    private System.Windows.Forms.Label label107;
    private System.Windows.Forms.TextBox fmSystemId;
    private System.Windows.Forms.Label label108;
    private System.Windows.Forms.TabPage allocationGeneralTab;
    private System.Windows.Forms.TextBox allocationLifetimeTextBox;
    /// <summary>
    /// The allocation block, system and method preferences are three combos, each starting at
    /// SelectedIndex -1 until an item is chosen.
    /// </summary>
    private System.Windows.Forms.ComboBox allocationBlockPreferenceComboBox;
    /// <summary>
    /// Reliability target as text, parsed like the other numeric boxes; allocationMTTFTarget and
    /// allocationFailureRateTarget are further targets declared later.
    /// </summary>
    private System.Windows.Forms.TextBox allocationReliabilityTarget;
    private System.Windows.Forms.ComboBox allocationSystemPreferenceComboBox;
    private System.Windows.Forms.ComboBox allocationMethodComboBox;
    private System.Windows.Forms.GroupBox restrictionParameterGroupBox;
    /// <summary>
    /// Six parameter limit boxes and six parameter boxes, declared 6 down to 1, so this group has
    /// room for six parameters at most.
    /// </summary>
    private System.Windows.Forms.TextBox allocationParameterLimit6TextBox;
    private System.Windows.Forms.TextBox allocationParameterLimit5TextBox;
    private System.Windows.Forms.TextBox allocationParameterLimit4TextBox;
    private System.Windows.Forms.TextBox allocationParameterLimit3TextBox;
    private System.Windows.Forms.TextBox allocationParameterLimit2TextBox;
    private System.Windows.Forms.TextBox allocationParameterLimit1TextBox;
    private System.Windows.Forms.TextBox allocationParameter6TextBox;
    private System.Windows.Forms.TextBox allocationParameter5TextBox;
    private System.Windows.Forms.TextBox allocationParameter4TextBox;
    private System.Windows.Forms.TextBox allocationParameter3TextBox;
    private System.Windows.Forms.TextBox allocationParameter2TextBox;
    private System.Windows.Forms.TextBox allocationParameter1TextBox;
    private System.Windows.Forms.Label allocationParameterLimitLabel;
    private System.Windows.Forms.Label allocationParameterNameLabel;
    private System.Windows.Forms.Label allocationNoParametersLabel;
    private System.Windows.Forms.GroupBox gradingFactorGroupBox;
    private System.Windows.Forms.Label allocationFactorNameLabel;
    /// <summary>
    /// Six grading factor boxes, declared 6 down to 1, in their own GroupBox apart from the
    /// parameter boxes.
    /// </summary>
    private System.Windows.Forms.TextBox allocationFactor6TextBox;
    private System.Windows.Forms.TextBox allocationFactor5TextBox;
    private System.Windows.Forms.TextBox allocationFactor4TextBox;
    private System.Windows.Forms.TextBox allocationFactor3TextBox;
    private System.Windows.Forms.TextBox allocationFactor2TextBox;
    private System.Windows.Forms.TextBox allocationFactor1TextBox;
    private System.Windows.Forms.Label allocationNoFactorsLabel;
    private System.Windows.Forms.Label allocationBlockPreferenceLabel;
    private System.Windows.Forms.Label allocationLifetimeLabel;
    private System.Windows.Forms.Label allocationTargetLabel;
    private System.Windows.Forms.Label allocationSystemPrefLabel;
    private System.Windows.Forms.Label allocationMethodLabel;
    private System.Windows.Forms.TabPage allocationViewTab;
    /// <summary>
    /// Five allocation view CheckBoxes, each independent.
    /// </summary>
    private System.Windows.Forms.CheckBox allocationShowMttfAllocation;
    private System.Windows.Forms.CheckBox allocationShowFailureRateAllocation;
    private System.Windows.Forms.CheckBox allocationShowReliabilityAllocation;
    private System.Windows.Forms.CheckBox allocationShowQuantityAllocation;
    private System.Windows.Forms.CheckBox allocationShowQuantity;
    /// <summary>
    /// allocationNoParameters and allocationNoFactors are decimal NumericUpDowns; cast Value to int
    /// before using it as a count or loop bound, so a value of 3 covers boxes 1 to 3.
    /// </summary>
    private System.Windows.Forms.NumericUpDown allocationNoParameters;
    private System.Windows.Forms.NumericUpDown allocationNoFactors;
    private System.Windows.Forms.TextBox allocationMTTFTarget;
    private System.Windows.Forms.TextBox allocationFailureRateTarget;
    /// <summary>
    /// Allocation system description and ID as plain text.
    /// </summary>
    private System.Windows.Forms.TextBox allocationSystemDescription;
    private System.Windows.Forms.Label label109;
    private System.Windows.Forms.TextBox allocationSystemId;
    private System.Windows.Forms.Label label110;
    private System.Windows.Forms.TabPage consequencesTab;
    /// <summary>
    /// Ten consequence category rows, each with a description TextBox, a show CheckBox and a weight
    /// alias TextBox, declared 10 down to 1 in three separate runs.
    /// </summary>
    private System.Windows.Forms.TextBox conCatDes10;
    private System.Windows.Forms.TextBox conCatDes9;
    private System.Windows.Forms.TextBox conCatDes8;
    private System.Windows.Forms.TextBox conCatDes7;
    private System.Windows.Forms.TextBox conCatDes6;
    private System.Windows.Forms.TextBox conCatDes5;
    private System.Windows.Forms.TextBox conCatDes4;
    private System.Windows.Forms.TextBox conCatDes3;
    private System.Windows.Forms.TextBox conCatDes2;
    private System.Windows.Forms.Label label111;
    private System.Windows.Forms.TextBox conCatDes1;
    /// <summary>
    /// Ten show CheckBoxes; Checked is read per row and is independent of whether that row's
    /// description is empty.
    /// </summary>
    private System.Windows.Forms.CheckBox conCatShow10;
    private System.Windows.Forms.CheckBox conCatShow9;
    private System.Windows.Forms.CheckBox conCatShow8;
    private System.Windows.Forms.CheckBox conCatShow7;
    private System.Windows.Forms.CheckBox conCatShow6;
    private System.Windows.Forms.CheckBox conCatShow5;
    private System.Windows.Forms.CheckBox conCatShow4;
    private System.Windows.Forms.CheckBox conCatShow3;
    private System.Windows.Forms.CheckBox conCatShow2;
    private System.Windows.Forms.CheckBox conCatShow1;
    private System.Windows.Forms.Label label113;
    /// <summary>
    /// Ten weight alias text boxes, kept as text; any alias may be left empty.
    /// </summary>
    private System.Windows.Forms.TextBox conWeightAlias10;
    private System.Windows.Forms.TextBox conWeightAlias9;
    private System.Windows.Forms.TextBox conWeightAlias8;
    private System.Windows.Forms.TextBox conWeightAlias7;
    private System.Windows.Forms.TextBox conWeightAlias6;
    private System.Windows.Forms.TextBox conWeightAlias5;
    private System.Windows.Forms.TextBox conWeightAlias4;
    private System.Windows.Forms.TextBox conWeightAlias3;
    private System.Windows.Forms.TextBox conWeightAlias2;
    private System.Windows.Forms.Label label112;
    private System.Windows.Forms.TextBox conWeightAlias1;
    private System.Windows.Forms.TabPage eventGroupsTab;
    /// <summary>
    /// Ten event group category descriptions, declared 10 down to 1, with label114 before row 1.
    /// </summary>
    private System.Windows.Forms.TextBox eGroupCatDes10;
    private System.Windows.Forms.TextBox eGroupCatDes9;
    private System.Windows.Forms.TextBox eGroupCatDes8;
    private System.Windows.Forms.TextBox eGroupCatDes7;
    private System.Windows.Forms.TextBox eGroupCatDes6;
    private System.Windows.Forms.TextBox eGroupCatDes5;
    private System.Windows.Forms.TextBox eGroupCatDes4;
    private System.Windows.Forms.TextBox eGroupCatDes3;
    private System.Windows.Forms.TextBox eGroupCatDes2;
    private System.Windows.Forms.Label label114;
    private System.Windows.Forms.TextBox eGroupCatDes1;
    /// <summary>
    /// The fm rate unit is its own combo, apart from the pd, ssa and allocation unit combos.
    /// </summary>
    private System.Windows.Forms.ComboBox fmRateUnitCombo;
    private System.Windows.Forms.Label label116;
    private System.Windows.Forms.TabPage dataLinksTab;
    /// <summary>
    /// Data link options are independent CheckBoxes, grouped by GroupBox, one group per pair of
    /// linked areas going by the groupBox fields declared among them.
    /// </summary>
    private System.Windows.Forms.CheckBox dataLinkAutoModuleCopy;
    private System.Windows.Forms.CheckBox dataLinkAutoParts;
    private System.Windows.Forms.GroupBox groupBox25;
    private System.Windows.Forms.CheckBox iecSpuriousFailuresOnly;
    private System.Windows.Forms.Label label115;
    private System.Windows.Forms.ComboBox etGridAlignment;
    private System.Windows.Forms.GroupBox groupBox26;
    private System.Windows.Forms.CheckBox dataLinkPDFMAddComponents;
    private System.Windows.Forms.CheckBox dataLinkPDFMDeleteMissing;
    private System.Windows.Forms.CheckBox dataLinkPDFMAddSubSystems;
    private System.Windows.Forms.GroupBox groupBox28;
    private System.Windows.Forms.CheckBox dataLinkPDRBDIncludeComponents;
    private System.Windows.Forms.GroupBox groupBox32;
    private System.Windows.Forms.CheckBox dataLinkFMRBDIncludeModes;
    private System.Windows.Forms.CheckBox dataLinkFMRBDIncludeComponents;
    private System.Windows.Forms.TextBox pdSystemDescription;
    private System.Windows.Forms.Label label117;
    private System.Windows.Forms.TextBox pdSystemId;
    private System.Windows.Forms.Label label118;
    private System.Windows.Forms.GroupBox groupBox17;
    /// <summary>
    /// Failure rate and MTTR unit combos beside the unspecifiedUnits CheckBox; the combos'
    /// selections stay as they are whatever that CheckBox holds.
    /// </summary>
    private System.Windows.Forms.ComboBox unitMttrCombo;
    private System.Windows.Forms.ComboBox unitFailureRateCombo;
    private System.Windows.Forms.Label unitMttrLabel;
    private System.Windows.Forms.Label unitFailureRateLabel;
    private System.Windows.Forms.CheckBox unspecifiedUnits;
    private System.Windows.Forms.GroupBox groupBox7;
    /// <summary>
    /// rbdftetShowDescription and rbdftetShowID are two independent CheckBoxes shared across the
    /// rbd, ft and et names.
    /// </summary>
    private System.Windows.Forms.CheckBox rbdftetShowDescription;
    private System.Windows.Forms.CheckBox rbdftetShowID;
    private System.Windows.Forms.CheckBox ftShowHFT;
    private System.Windows.Forms.CheckBox rbdShowHFT;
    /// <summary>
    /// A run of single option CheckBoxes declared one after another for different pages; each is
    /// read on its own.
    /// </summary>
    private System.Windows.Forms.CheckBox confidenceCorrelation;
    private System.Windows.Forms.CheckBox pdAutoGenLCN;
    private System.Windows.Forms.CheckBox setNamesToUpper;
    private System.Windows.Forms.CheckBox useRRF;
    private System.Windows.Forms.CheckBox datalinkTransferMTTR;
    private System.Windows.Forms.CheckBox pdAutoGenPartNo;
    private System.Windows.Forms.CheckBox etDisablePaging;
    private System.Windows.Forms.CheckBox etUseTrueFalse;
    private System.Windows.Forms.CheckBox includeSecondaryOnPaste;
    private System.Windows.Forms.CheckBox dataLinkAutoGenMod;
    /// <summary>
    /// Page levels as a decimal NumericUpDown, 0 to 100 by default; cast to int before counting
    /// levels.
    /// </summary>
    private System.Windows.Forms.NumericUpDown ftPageLevels;
    private System.Windows.Forms.Label label119;
    private System.Windows.Forms.CheckBox iecSpuriousIncludeDD;
    /// <summary>
    /// ftFooterMargin and rbdFooterMargin are separate decimal NumericUpDowns, so the two margins
    /// can differ.
    /// </summary>
    private System.Windows.Forms.NumericUpDown ftFooterMargin;
    private System.Windows.Forms.Label label120;
    private System.Windows.Forms.NumericUpDown rbdFooterMargin;
    private System.Windows.Forms.Label label121;
    private System.Windows.Forms.TabPage ssaGeneralTab;
    /// <summary>
    /// ssa system description and ID as plain text.
    /// </summary>
    private System.Windows.Forms.TextBox ssaSystemDescription;
    private System.Windows.Forms.Label label122;
    private System.Windows.Forms.TextBox ssaSystemId;
    private System.Windows.Forms.Label label123;
    private System.Windows.Forms.TabPage ssaHeadersTab;
    private System.Windows.Forms.Label label124;
    /// <summary>
    /// ssa headers are nested in their own TabControl, with failure and function pages.
    /// </summary>
    private System.Windows.Forms.TabControl ssaHeadersTabControl;
    private System.Windows.Forms.TabPage ssaHeadersFailureTab;
    /// <summary>
    /// Two ssa preference CheckBoxes, independent of each other.
    /// </summary>
    private System.Windows.Forms.CheckBox ssaMarkovQTPreference;
    private System.Windows.Forms.CheckBox ssaRBDFTQTPreference;
    /// <summary>
    /// ssa rate unit combo and ssa lifetime text; the lifetime is parsed like the other lifetimes.
    /// </summary>
    private System.Windows.Forms.ComboBox ssaRateUnitCombo;
    private System.Windows.Forms.Label label125;
    private System.Windows.Forms.TextBox ssaLifetime;
    private System.Windows.Forms.Label label126;
    private System.Windows.Forms.CheckBox dataLinkFMRBDIncludeRootModes;
    private System.Windows.Forms.CheckBox ssaComplianceColorCodingInTree;
    private System.Windows.Forms.ComboBox pdMil217PlusVersion;
    private System.Windows.Forms.Label label127;
    private System.Windows.Forms.TabPage pdFidesPhasesTab;
    private System.Windows.Forms.Button button2;
    private System.Windows.Forms.Button button4;
    private System.Windows.Forms.Button button3;
    /// <summary>
    /// A DataGridView has a trailing new-row placeholder while AllowUserToAddRows is true, its
    /// default, so Rows.Count is one more than the rows entered. Loops over Rows should skip the
    /// row whose IsNewRow is true.
    /// </summary>
    private System.Windows.Forms.DataGridView fidesPhasesGrid;
    private System.Windows.Forms.TabPage pdFidesRuggedisingTab;
    /// <summary>
    /// Sixteen label and combo pairs, declared 16 down to 1, one combo per ruggedising item, each
    /// starting at SelectedIndex -1.
    /// </summary>
    private System.Windows.Forms.Label pdRuggedisingLabel16;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo16;
    private System.Windows.Forms.Label pdRuggedisingLabel15;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo15;
    private System.Windows.Forms.Label pdRuggedisingLabel14;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo14;
    private System.Windows.Forms.Label pdRuggedisingLabel13;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo13;
    private System.Windows.Forms.Label pdRuggedisingLabel12;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo12;
    private System.Windows.Forms.Label pdRuggedisingLabel11;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo11;
    private System.Windows.Forms.Label pdRuggedisingLabel10;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo10;
    private System.Windows.Forms.Label pdRuggedisingLabel9;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo9;
    private System.Windows.Forms.Label pdRuggedisingLabel8;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo8;
    private System.Windows.Forms.Label pdRuggedisingLabel7;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo7;
    private System.Windows.Forms.Label pdRuggedisingLabel6;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo6;
    private System.Windows.Forms.Label pdRuggedisingLabel5;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo5;
    private System.Windows.Forms.Label pdRuggedisingLabel4;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo4;
    private System.Windows.Forms.Label pdRuggedisingLabel3;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo3;
    private System.Windows.Forms.Label pdRuggedisingLabel2;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo2;
    private System.Windows.Forms.Label pdRuggedisingLabel1;
    private System.Windows.Forms.ComboBox pdRuggedisingCombo1;
    /// <summary>
    /// Three factor text boxes, each parsed as a double on its own.
    /// </summary>
    private System.Windows.Forms.TextBox fidesPiRFHF;
    private System.Windows.Forms.Label label130;
    private System.Windows.Forms.TextBox fidesPiLF;
    private System.Windows.Forms.Label label129;
    private System.Windows.Forms.TextBox fidesPiProcess;
    private System.Windows.Forms.Label label128;
    /// <summary>
    /// fidesIncludeWearout, iecDDFrequencyExclude and ftShowAnchoredLabels are independent
    /// CheckBoxes for different pages.
    /// </summary>
    private System.Windows.Forms.CheckBox fidesIncludeWearout;
    private System.Windows.Forms.CheckBox iecDDFrequencyExclude;
    private System.Windows.Forms.CheckBox ftShowAnchoredLabels;
    /// <summary>
    /// The fm standard choice is a combo with -1 as its empty selection.
    /// </summary>
    private System.Windows.Forms.ComboBox fmStandardCombo;
    private System.Windows.Forms.Label label131;
    /// <summary>
    /// probabilityCutOffBoth is a separate CheckBox from probabilityCutOffOn; each keeps its own
    /// Checked value.
    /// </summary>
    private System.Windows.Forms.CheckBox probabilityCutOffBoth;
    private System.Windows.Forms.GroupBox groupBox23;
    /// <summary>
    /// Allocation data link options, a group of three like the PD to FM data link group above.
    /// </summary>
    private System.Windows.Forms.CheckBox dataLinkPDAllocationAddComponents;
    private System.Windows.Forms.CheckBox dataLinkPDAllocationDeleteMissing;
    private System.Windows.Forms.CheckBox dataLinkPDAllocationAddSubSystems;
    /// <summary>
    /// The allocation rate unit combo, apart from the other rate unit combos.
    /// </summary>
    private System.Windows.Forms.ComboBox allocationRateUnitCombo;
    private System.Windows.Forms.Label label132;
    private System.Windows.Forms.GroupBox groupBox24;
    private System.Windows.Forms.CheckBox dataLinkFMAllocationIncludeComponents;
    private System.Windows.Forms.CheckBox dataLinkFMAllocationCopyDeleteMissing;
    /// <summary>
    /// Extended grading exponent as text; "2" and "2.0" both parse to 2 as a double.
    /// </summary>
    private System.Windows.Forms.TextBox allocationExtendedGradingExponent;
    private System.Windows.Forms.Label allocationExtendedGradingExponentLabel;
    /// <summary>
    /// ftShowGateFrequencyUnits and etShowColumnFrequencyUnits are separate CheckBoxes for the ft
    /// and et views.
    /// </summary>
    private System.Windows.Forms.CheckBox ftShowGateFrequencyUnits;
    private System.Windows.Forms.CheckBox etShowColumnFrequencyUnits;
    private System.Windows.Forms.CheckBox fmFunctionalFailureFMEA;
    private System.Windows.Forms.CheckBox fmShowFailureNet;
    private System.Windows.Forms.CheckBox fmShowFunctionNet;
    private System.Windows.Forms.GroupBox groupBox33;
    /// <summary>
    /// timeAtRiskApportion is a single CheckBox inside groupBox33.
    /// </summary>
    private System.Windows.Forms.CheckBox timeAtRiskApportion;
    private System.Windows.Forms.GroupBox groupBox34;
    private System.Windows.Forms.Label label133;
    /// <summary>
    /// The sequential failure model combo sits beside dormantFailureModelCombo and works the same
    /// way, with -1 until a choice is made.
    /// </summary>
    private System.Windows.Forms.ComboBox sequentialFailureModelCombo;
    private System.Windows.Forms.CheckBox ssaDALColorCodingInTree;
    private System.Windows.Forms.TabPage ssaHeadersFunctionTab;
    private System.Windows.Forms.Label label136;
    private System.Windows.Forms.Label label135;
    private System.Windows.Forms.Label label134;
    /// <summary>
    /// Three effect category descriptions, declared 3 down to 1, so this page has room for three
    /// categories, fewer than the ten rows used elsewhere.
    /// </summary>
    private System.Windows.Forms.TextBox ssaEffectCatDes3;
    private System.Windows.Forms.TextBox ssaEffectCatDes2;
    private System.Windows.Forms.TextBox ssaEffectCatDes1;
    /// <summary>
    /// fmEnableApports is declared last but belongs with the fm options; field position has no
    /// effect at run time.
    /// </summary>
    private System.Windows.Forms.CheckBox fmEnableApports;
}
