/*
 * Serializes a fault-tree model into a fixed-layout binary project file and writes one extra file
 * for each Markov model. Either save entry point truncates or creates the target file, wraps it in
 * a BinaryWriter and hands it to a writer routine, then saves the Markov model files. On an
 * exception it resets the model and reports the error in a dialog. WriteProjectData writes the
 * file as a long sequence of fixed-width integers, floats and padded strings. The sequence ends
 * with one record per block that BuildBlockRecords collects, followed by further sections written
 * by other routines, so the order of every write defines the file layout.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

internal partial class BinaryDiagramReader
{
    private static double ConversionRatio;
    private static int ControlCodeOne;
    private static int ControlCodeTwo;
    private static int ExtraCountB;
    private static int ControlCodeThree;
    private static int ReservedIntThree;
    private static int ReservedIntFour;
    private static int RecordLimitA;
    private static int RecordLimitB;
    private static int RecordLimitC;
    private static int ExtraSettingCode;
    private static int ExtraCountA;

    /// <summary>
    /// CharSet.Ansi marshals each string path argument of these native imports as a single-byte
    /// ANSI string rather than UTF-16.
    /// </summary>
    [DllImport("wk2008dll.dll", CharSet=CharSet.Ansi)]
    public static extern int WKDLLValidate(int code, int key);
    [DllImport("wk2008dll.dll", CharSet=CharSet.Ansi)]
    public static extern int WKDLLOpenProject(string projectPath);
    [DllImport("wk2008dll.dll", CharSet=CharSet.Ansi)]
    public static extern int WKDLLSaveProject(string projectPath);
    [DllImport("psa32dll.dll", CharSet=CharSet.Ansi)]
    public static extern int PSADLLValidate(int code, int key);
    [DllImport("psa32dll.dll", CharSet=CharSet.Ansi)]
    public static extern int PSADLLOpenProject(string projectPath);
    [DllImport("psa32dll.dll", CharSet=CharSet.Ansi)]
    public static extern int PSADLLSaveProject(string projectPath);

    /// <summary>
    /// Follows the same open, write, close and companion-file sequence as SaveProject, but hands
    /// the stream to the WriteProject overload rather than WriteProjectData.
    /// </summary>
    public static bool SaveProjectWithLegacyWriter(FaultTreeModel model, string path)
    {
        try
        {
            // An existing file is truncated so that bytes from a longer earlier save cannot remain
            // after the new data. A missing file is created through OpenOrCreate.
            FileInfo info = new FileInfo(path);
            FileStream output = null;
            if (info.Exists)
            {
                output = new FileStream(path, FileMode.Truncate, FileAccess.Write);
            }
            else
            {
                output = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
            }
            BinaryWriter binaryWriter = new BinaryWriter(output);
            // When the writer reports false, both streams are closed and false is returned before
            // any companion file is written or the progress display is hidden.
            if (!WriteProject(model, binaryWriter, path))
            {
                binaryWriter.Close();
                output.Close();
                return false;
            }
            binaryWriter.Close();
            output.Close();
            // Each Markov model is saved to the name at the same index in ItemFileNames, so that
            // list needs an entry for every index below MarkovModelCount. A shorter list throws
            // and falls into the catch block below.
            for (int i = 0; i < model.MarkovModelCount(); i++)
            {
                MarkovModel markovModel = model.GetMarkovModel(i);
                SaveModelFile(markovModel, ItemFileNames[i]);
            }
            ProgressIndicator.HideProgress();
            StatusDisplay.SetStatus("");
            return true;
        }
        catch (Exception exception)
        {
            // Any exception thrown while opening, writing or saving companion files lands here.
            // The model is reset, the progress and status displays are cleared, and a translated
            // error dialog is shown before false is returned.
            model.ResetState();
            ProgressIndicator.HideProgress();
            StatusDisplay.SetStatus("");
            ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing file"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
    }

    /// <summary>
    /// Main save path, whose result is produced by WriteProjectData. Returns true only after the
    /// project file and every Markov model file were written without an exception.
    /// </summary>
    public static bool SaveProject(FaultTreeModel model, string path)
    {
        try
        {
            FileInfo info = new FileInfo(path);
            FileStream output = null;
            if (info.Exists)
            {
                output = new FileStream(path, FileMode.Truncate, FileAccess.Write);
            }
            else
            {
                output = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
            }
            BinaryWriter binaryWriter = new BinaryWriter(output);
            if (!WriteProjectData(model, binaryWriter, path))
            {
                binaryWriter.Close();
                output.Close();
                return false;
            }
            binaryWriter.Close();
            output.Close();
            for (int i = 0; i < model.MarkovModelCount(); i++)
            {
                MarkovModel markovModel = model.GetMarkovModel(i);
                SaveModelFile(markovModel, ItemFileNames[i]);
            }
            ProgressIndicator.HideProgress();
            StatusDisplay.SetStatus("");
            return true;
        }
        catch (Exception exception)
        {
            model.ResetState();
            ProgressIndicator.HideProgress();
            StatusDisplay.SetStatus("");
            ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing file"), exception, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }
    }

    /// <summary>
    /// Writes the whole project in a fixed order, and every count and padded width below is part of
    /// the layout a reader expects. Returns true whenever it finishes, so failures reach the caller
    /// only as exceptions.
    /// </summary>
    public static bool WriteProjectData(FaultTreeModel model, BinaryWriter writer, string path)
    {
        // The records are built first because their count goes into the header, while the records
        // themselves are written near the end of the file.
        List<Diagnostic> list = BuildBlockRecords(model);
        WriteInt16(writer, 10);
        WriteInt16(writer, 3);
        WriteInt16(writer, 1);
        // Twenty-int header in which only the first two slots are set, to 1 and the record count.
        // The other eighteen stay zero because a new int array is zero-filled.
        int[] header = new int[20];
        header[0] = 1;
        header[1] = list.Count;
        for (int i = 0; i < 20; i++)
        {
            WriteInt32(writer, header[i]);
        }
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteSingle(writer, 1.0);
        WriteSingle(writer, 1.0);
        WriteSingle(writer, 1.0);
        WriteSingle(writer, 1.0);
        WriteSingle(writer, 1.0);
        for (int i = 0; i < 0x12; i++)
        {
            WriteSingle(writer, 1.0);
        }
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteFixedString(writer, 0x79, model.Title);
        WriteInt32(writer, (int) model.NumberFormatMode);
        // Maps the precision enum to an explicit digit count instead of casting it. Any value not
        // listed, including any later enum member, is written as 3.
        if (model.DigitPrecision == ValueConverter.DigitPrecision.Digits2)
        {
            WriteInt32(writer, 2);
        }
        else if (model.DigitPrecision == ValueConverter.DigitPrecision.Digits3)
        {
            WriteInt32(writer, 3);
        }
        else if (model.DigitPrecision == ValueConverter.DigitPrecision.Digits4)
        {
            WriteInt32(writer, 4);
        }
        else if (model.DigitPrecision == ValueConverter.DigitPrecision.Digits6)
        {
            WriteInt32(writer, 6);
        }
        else if (model.DigitPrecision == ValueConverter.DigitPrecision.Digits9)
        {
            WriteInt32(writer, 9);
        }
        else
        {
            WriteInt32(writer, 3);
        }
        WriteFixedString(writer, 0x79, model.ModelDescription);
        WriteSingle(writer, model.Mode);
        WriteSingle(writer, model.Dispersion);
        WriteSingle(writer, model.Probability);
        WriteInt32(writer, BoolToInt(model.ReportShowHeader));
        WriteFixedString(writer, 0x15, model.Category);
        WriteSingle(writer, model.Frequency);
        WriteSingle(writer, model.ReportColumnGap);
        WriteSingle(writer, model.ReportPageWidth);
        WriteSingle(writer, model.ReportMarginTop);
        WriteSingle(writer, model.SearchScoreMin);
        WriteSingle(writer, model.SearchScoreMax);
        WriteSingle(writer, model.Height);
        // Style codes 0 to 3 are written unchanged and every code from 4 upward is shifted by one.
        // For example, style 4 is stored as 5 and style 5 as 6, so the value 4 never appears in
        // the file.
        int layoutStyle = (int) model.LayoutStyle;
        if (layoutStyle >= 4)
        {
            layoutStyle++;
        }
        WriteInt32(writer, layoutStyle);
        // Each of these three tables is written as exactly 60 strings of width 0x79. The model
        // arrays therefore need at least 60 entries, even when fewer names are in use.
        for (int i = 0; i < 60; i++)
        {
            WriteFixedString(writer, 0x79, model.TagNames[i]);
        }
        for (int i = 0; i < 60; i++)
        {
            WriteFixedString(writer, 0x79, model.PackagePaths[i]);
        }
        for (int i = 0; i < 60; i++)
        {
            WriteFixedString(writer, 0x79, model.PackageNames[i]);
        }
        for (int i = 0; i < 8; i++)
        {
            WriteInt32(writer, 20);
        }
        // Eight identical rows of 0x57 ints, each row counting from 0 up to 0x56.
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 0x57; j++)
            {
                WriteInt32(writer, j);
            }
        }
        for (int i = 0; i < 696; i++)
        {
            WriteInt32(writer, 120);
        }
        for (int i = 0; i < 8; i++)
        {
            WriteInt32(writer, 60);
        }
        WriteInt32(writer, BoolToInt(model.SearchPaged));
        WriteInt32(writer, model.SearchLimit);
        WriteInt32(writer, BoolToInt(model.OptionPi));
        WriteInt32(writer, BoolToInt(model.OptionRho));
        WriteSingle(writer, model.OptionWeight);
        WriteInt32(writer, model.OptionIndex);
        WriteInt32(writer, (int) model.CalculationMode);
        WriteInt32(writer, (int) model.CalculationType);
        // The timeout is capped at 0x4e20 (20000), so 25000 is stored as 20000. There is no lower
        // bound, and a negative value is written as it is.
        if (model.LinkTimeout < 0x4e20)
        {
            WriteInt32(writer, model.LinkTimeout);
        }
        else
        {
            WriteInt32(writer, 0x4e20);
        }
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, BoolToInt(model.SyncAutoResolve));
        WriteInt32(writer, BoolToInt(model.ReportColor));
        // Each of the five-element tables below is written in full, so each model array must hold
        // at least five items.
        for (int i = 0; i < 5; i++)
        {
            WriteSingle(writer, model.ReportColumnWidths[i]);
        }
        for (int i = 0; i < 5; i++)
        {
            WriteSingle(writer, model.ReportRowHeights[i]);
        }
        for (int i = 0; i < 5; i++)
        {
            WriteInt32(writer, (int) model.DurationKinds[i]);
        }
        for (int i = 0; i < 5; i++)
        {
            WriteInt32(writer, (int) model.DurationKinds2[i]);
        }
        for (int i = 0; i < 5; i++)
        {
            WriteInt32(writer, (int) model.DurationKinds3[i]);
        }
        for (int i = 0; i < 5; i++)
        {
            WriteInt32(writer, (int) model.DurationKinds4[i]);
        }
        WriteInt32(writer, 0);
        WriteInt32(writer, 11);
        WriteSingle(writer, 0.0);
        WriteSingle(writer, 100.0);
        WriteSingle(writer, 0.0);
        WriteSingle(writer, 100.0);
        // Both of these arrays are freshly allocated and never assigned, so they add ten zero
        // floats.
        double[] reservedValues1 = new double[5];
        for (int i = 0; i < 5; i++)
        {
            WriteSingle(writer, reservedValues1[i]);
        }
        double[] reservedValues2 = new double[5];
        for (int i = 0; i < 5; i++)
        {
            WriteSingle(writer, reservedValues2[i]);
        }
        for (int i = 0; i < 5; i++)
        {
            WriteInt32(writer, 11);
        }
        for (int i = 0; i < 5; i++)
        {
            WriteInt32(writer, 0xec);
        }
        for (int i = 0; i < 5; i++)
        {
            WriteInt32(writer, 0x6d2);
        }
        for (int i = 0; i < 5; i++)
        {
            WriteInt32(writer, 760);
        }
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        // The ten quantiles and ten labels are written whatever their content. Each label is
        // padded or cut to width 0x19 by WriteFixedString.
        for (int i = 0; i < 10; i++)
        {
            WriteSingle(writer, model.Quantiles[i]);
        }
        for (int i = 0; i < 10; i++)
        {
            WriteFixedString(writer, 0x19, model.ReportLabels[i]);
        }
        WriteInt32(writer, 0);
        WriteInt32(writer, 11);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 0);
        WriteInt32(writer, 1);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 20);
        WriteInt32(writer, -1);
        WriteInt32(writer, -1);
        WriteInt32(writer, 0);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 0);
        WriteFixedString(writer, 0x100, "");
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteSingle(writer, model.ReportRowGap);
        for (int i = 0; i < 8; i++)
        {
            WriteSingle(writer, model.ReportSpacing[i]);
        }
        // Page layout, rate unit and time unit are only capped from above, at 2, 3 and 1
        // respectively. A larger enum value collapses onto the highest stored code, for example
        // rate unit 5 becomes 3, while lower values pass through unchanged.
        int pageLayout = (int) model.PageLayout;
        if (pageLayout > 2)
        {
            pageLayout = 2;
        }
        WriteInt32(writer, pageLayout);
        WriteInt32(writer, BoolToInt(model.ReportShowPageNumbers));
        WriteInt32(writer, BoolToInt(model.SnapToGuides));
        int rateUnit = (int) model.RateUnit;
        if (rateUnit > 3)
        {
            rateUnit = 3;
        }
        WriteInt32(writer, rateUnit);
        int timeUnit = (int) model.TimeUnit;
        if (timeUnit > 1)
        {
            timeUnit = 1;
        }
        WriteInt32(writer, timeUnit);
        WriteInt32(writer, (int) model.DisplayRateUnit);
        WriteInt32(writer, (int) model.DisplayTimeUnit);
        WriteInt32(writer, (int) model.OutputFormat);
        WriteInt32(writer, 1);
        WriteInt32(writer, 0);
        WriteInt32(writer, 1);
        WriteInt32(writer, BoolToInt(model.ReportShowFooter));
        // Stored as a flag rather than a size: 1 only when the page size exceeds 1, and 0 for 1, 0
        // or a negative value.
        int pagedFlag = 0;
        if (model.SearchPageSize > 1)
        {
            pagedFlag = 1;
        }
        WriteInt32(writer, pagedFlag);
        WriteInt32(writer, 0);
        WriteInt32(writer, BoolToInt(model.ReportLandscape));
        // Bound method values that are none of the three listed keep the default 0, the same code
        // as Simple.
        int boundMethod = 0;
        if (model.ReportBoundMethod == AnalysisState.BoundMethod.Simple)
        {
            boundMethod = 0;
        }
        else if (model.ReportBoundMethod == AnalysisState.BoundMethod.Standard)
        {
            boundMethod = 1;
        }
        else if (model.ReportBoundMethod == AnalysisState.BoundMethod.Extended)
        {
            boundMethod = 2;
        }
        WriteInt32(writer, boundMethod);
        WriteInt32(writer, model.OptionLimit);
        WriteInt32(writer, BoolToInt(model.OptionLambda));
        // Counts the leading positive weights among the first ImportCount entries and stops at the
        // first weight that is zero or negative. With ImportCount 4 and weights 0.5, 0.2, 0, 0.3
        // the count is 2, because the 0.3 after the gap is ignored.
        int weightCount = 0;
        for (int i = 0; i < model.ImportCount; i++)
        {
            if (model.GateWeights[i] <= 0.0)
            {
                break;
            }
            weightCount++;
        }
        WriteInt32(writer, weightCount);
        // Ten weights are always written after the count, whatever that count or ImportCount is,
        // so GateWeights needs at least ten entries.
        for (int i = 0; i < 10; i++)
        {
            WriteSingle(writer, model.GateWeights[i]);
        }
        // Sixteen zero ints taken from a new, unassigned array.
        int[] reservedCodes = new int[0x10];
        for (int i = 0; i < 0x10; i++)
        {
            WriteInt32(writer, reservedCodes[i]);
        }
        // Seven colour values follow, with the first and fourth positions both taken from
        // CheckedCount.
        WriteColorValue(writer, model.CheckedCount);
        WriteColorValue(writer, model.ModifiedCount);
        WriteColorValue(writer, model.ErrorCount);
        WriteColorValue(writer, model.CheckedCount);
        WriteColorValue(writer, model.WarningCount);
        WriteColorValue(writer, model.InfoCount);
        WriteColorValue(writer, model.UndoCount);
        WriteInt32(writer, 0);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, 1);
        WriteInt32(writer, BoolToInt(model.SearchFuzzy));
        WriteInt32(writer, BoolToInt(model.SearchStemming));
        // The separator is stored as a character code. It defaults to 0x2c, the code of a comma,
        // and is replaced only when Category2 holds exactly one character, so an empty or longer
        // string keeps the comma.
        int separator = 0x2c;
        if (model.Category2.Length == 1)
        {
            separator = model.Category2.ToCharArray()[0];
        }
        WriteInt32(writer, separator);
        WriteInt32(writer, BoolToInt(model.LinkFollow));
        WriteInt32(writer, 0);
        WriteInt32(writer, 0);
        WriteSingle(writer, 0.0);
        WriteSingle(writer, 0.0);
        WriteSingle(writer, 0.0);
        WriteSingle(writer, 0.0);
        WriteSingle(writer, 0.0);
        WriteSingle(writer, 0.0);
        WriteSingle(writer, 0.0);
        WriteSingle(writer, 0.0);
        // Three tables of ten strings of width 0x21 are written, then two tables of ten floats.
        // Each source array needs at least ten entries.
        for (int i = 0; i < 10; i++)
        {
            WriteFixedString(writer, 0x21, model.SearchFields[i]);
        }
        for (int i = 0; i < 10; i++)
        {
            WriteFixedString(writer, 0x21, model.SearchFilters[i]);
        }
        for (int i = 0; i < 10; i++)
        {
            WriteFixedString(writer, 0x21, model.SearchSorts[i]);
        }
        for (int i = 0; i < 10; i++)
        {
            WriteSingle(writer, model.SearchWeights[i]);
        }
        for (int i = 0; i < 10; i++)
        {
            WriteSingle(writer, model.SearchBoosts[i]);
        }
        WriteInt32(writer, BoolToInt(model.SearchSynonyms));
        WriteInt32(writer, BoolToInt(model.SearchAsync));
        WriteInt32(writer, BoolToInt(model.SearchRanked));
        WriteInt32(writer, BoolToInt(model.SearchPhonetic));
        // A single empty string padded to width 0x26c0 fills this block before the entities are
        // written.
        WriteFixedString(writer, 0x26c0, "");
        WriteEntities(model, writer);
        // One fixed-size record for each entry from BuildBlockRecords, in list order. The number
        // written here must equal header[1], which holds because both come from the same list.
        for (int i = 0; i < list.Count; i++)
        {
            Diagnostic record = list[i];
            // Line and Column carry the target-kind code and the constant 1 set in
            // BuildBlockRecords. Name holds the resolved target name or pattern, Value the block
            // name, and Comment the rewritten path of an external project.
            WriteInt32(writer, record.Line);
            WriteInt32(writer, record.Column);
            WriteFixedString(writer, 0x21, record.Name);
            WriteFixedString(writer, 0x21, record.Value);
            WriteInt32(writer, -1);
            WriteInt32(writer, -1);
            WriteInt32(writer, 0);
            WriteFixedString(writer, 0x100, record.Comment);
            WriteDouble(writer, 0.0);
            WriteDouble(writer, 0.0);
            WriteInt32(writer, 1);
            WriteInt32(writer, 0);
            WriteInt32(writer, 0);
        }
        // The remaining sections come from four more routines called in this fixed order, and
        // reordering them would change the byte layout after the records.
        WriteProjectData(model, writer);
        WriteProject(model, writer, path);
        WriteProjectData2(model, writer);
        WriteProjectHeader(model, writer);
        return true;
    }

    /// <summary>
    /// Builds one record for each FM block that is enabled, not in the PartsLibrary scope and not
    /// case-sensitive. Each record describes the block's own name and what its options point to.
    /// </summary>
    private static List<Diagnostic> BuildBlockRecords(FaultTreeModel model)
    {
        List<Diagnostic> list = new List<Diagnostic>();
        SlotList slots = new SlotList();
        // The first pass collects qualifying blocks as slots. The second pass turns each slot into
        // a record, so blocks that fail the filter produce no record and do not count in the
        // header.
        for (int i = 0; i < model.FmBlockCount(); i++)
        {
            ModelData layer = model.GetFmBlock(i);
            if ((layer.Options.IsEnabled && (layer.Options.Scope != ProjectSourceHelper.ProjectScope.PartsLibrary)) && !layer.Options.IsCaseSensitive)
            {
                slots.Add(new ObjectSlot(FaultTreeModel.ObjectType.FMBLOCK, model, i, -1, -1));
            }
        }
        for (int j = 0; j < slots.GetCount(); j++)
        {
            ObjectSlot slot = slots.GetAt(j);
            Diagnostic item = new Diagnostic();
            // A fresh SearchState is the fallback when a slot is not an FM block. The first pass
            // adds only FM blocks, so the branch below is always taken here.
            SearchState source = new SearchState();
            if (slot.Kind == FaultTreeModel.ObjectType.FMBLOCK)
            {
                ModelData slotBlock = model.GetFmBlock(slot.Index);
                source = slotBlock.Options;
                item.Column = 1;
                item.Value = slotBlock.Name;
            }
            // Target kinds map to codes 0 to 3. Any other kind leaves Line at its default value.
            if (source.Target == FaultTreeModel.ObjectType.PDBLOCK)
            {
                item.Line = 0;
            }
            else if (source.Target == FaultTreeModel.ObjectType.FMBLOCK)
            {
                item.Line = 1;
            }
            else if (source.Target == FaultTreeModel.ObjectType.FMMODE)
            {
                item.Line = 2;
            }
            else if (source.Target == FaultTreeModel.ObjectType.FAILUREMODEL)
            {
                item.Line = 3;
            }
            // For an external project the comment takes the source text with one extension
            // rewritten, and the name comes from the pattern.
            if (source.Scope == ProjectSourceHelper.ProjectScope.ExternalProject)
            {
                item.Comment = source.Text;
                // The longer extensions are checked before the shorter ones, so "a.rwbx" becomes
                // "a.wkb" rather than "a.wkbx". Only the first matching form is replaced, and each
                // check is case-sensitive, so a mixed-case extension such as ".Rwb" is left as it
                // is.
                if (item.Comment.Contains(".rwbx"))
                {
                    item.Comment = item.Comment.Replace(".rwbx", ".wkb");
                }
                else if (item.Comment.Contains(".RWBX"))
                {
                    item.Comment = item.Comment.Replace(".RWBX", ".WKB");
                }
                else if (item.Comment.Contains(".rwb"))
                {
                    item.Comment = item.Comment.Replace(".rwb", ".wkb");
                }
                else if (item.Comment.Contains(".RWB"))
                {
                    item.Comment = item.Comment.Replace(".RWB", ".WKB");
                }
                item.Name = source.Pattern;
            }
            else if ((source.Target == FaultTreeModel.ObjectType.PDBLOCK) && ((source.Index > -1) && (source.Index < model.PdBlockCount())))
            {
                RbdBlock pdBlock = model.GetPdBlock(source.Index);
                item.Name = pdBlock.Name;
            }
            else if ((source.Target == FaultTreeModel.ObjectType.FMBLOCK) && ((source.Index > -1) && (source.Index < model.FmBlockCount())))
            {
                ModelData fmBlock = model.GetFmBlock(source.Index);
                item.Name = fmBlock.Name;
            }
            else if ((source.Target == FaultTreeModel.ObjectType.FMMODE) && ((source.Index > -1) && (source.Index < model.FmModeCount())))
            {
                FmMode fmMode = model.GetFmMode(source.Index);
                item.Name = fmMode.Name;
            }
            else if ((source.Target == FaultTreeModel.ObjectType.FAILUREMODEL) && ((source.Index > -1) && (source.Index < model.FailureModelCount())))
            {
                RuleGroup failureModel = model.GetFailureModel(source.Index);
                item.Name = failureModel.Name;
            }
            list.Add(item);
        }
        return list;
    }
}
