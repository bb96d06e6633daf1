/*
 * Holds the settings objects that are saved to and loaded from XML template files: table and
 * column pairings with per-column filter and multiplier, tables and columns chosen for export, a
 * schema snapshot of tables, columns and rows, a list of batch project names, and spelling-check
 * options with the tables and columns to check. The public fields are what XmlSerializer persists,
 * while fields marked XmlIgnore hold runtime-only state. The list wrappers share one pattern: an
 * add call returns the new entry's index, entries are fetched and removed by index, and a name
 * lookup is case-insensitive and returns -1 when nothing matches. SpellingTemplate can rebuild its
 * selections from the project's tables through ProjectDataManager, or prune them against those
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

using Microsoft.Win32;

namespace ReliabilityWorkbench
{
    /// <summary>
    /// Pairs one external table identifier with one application table identifier and keeps the
    /// column pairings that belong to that table.
    /// </summary>
    public class TableMatch
    {
        public string externalTableID;					// Excel workbook sheet name.
        public string applicationTableID;
        /// <summary>
        /// List position is the index used by every index-based method below, so removing an entry
        /// renumbers the entries after it.
        /// </summary>
        public List<ColumnMatch> columnMatches = new List<ColumnMatch>();	// One entry for each column Match.

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to rebuild this object when it
        /// reads a template.
        /// </summary>
        public TableMatch()
        {
            externalTableID = "";
            applicationTableID = "";
        }

        public TableMatch(string externalID, string applicationID)
        {
            externalTableID = externalID;
            applicationTableID = applicationID;
        }

        /// <summary>
        /// Appends without checking for an existing pairing, so the same external column can appear
        /// twice. The return value is the new entry's index: with two entries already present it
        /// returns 2.
        /// </summary>
        public int AddColumnMatch(string externalID, string applicationID)
        {
            ColumnMatch columnMatch = new ColumnMatch(externalID, applicationID);

            columnMatches.Add(columnMatch);

            return columnMatches.Count - 1;
        }

        public int NoColumnMatches()
        {
            return columnMatches.Count;
        }

        /// <summary>
        /// The List indexer throws ArgumentOutOfRangeException for an index below 0 or at or past
        /// the count.
        /// </summary>
        public ColumnMatch GetColumnMatch(int index)
        {
            ColumnMatch columnMatch;

            columnMatch = (ColumnMatch)columnMatches[index];

            return columnMatch;
        }

        /// <summary>
        /// Does a linear scan that compares external column identifiers ignoring case under the
        /// current culture, so "Date" matches "DATE". With duplicates it returns the first match.
        /// </summary>
        public int GetColumnMatchIndex(string externalID)
        {
            int index;
            ColumnMatch columnMatch;

            for (index = 0; index < columnMatches.Count; ++index)
            {
                columnMatch = (ColumnMatch)columnMatches[index];

                if (string.Compare(columnMatch.externalColumnID, externalID, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                {
                    break;
                }
            }

            // The loop only ends early on a match, so index equal to the count means no entry
            // matched. An empty list also returns -1.
            if (index == columnMatches.Count) return -1;

            return index;
        }
        
        /// <summary>
        /// Entries after the removed one shift down by one, so indexes obtained earlier from
        /// GetColumnMatchIndex or AddColumnMatch no longer point to the same entries.
        /// </summary>
        public void RemoveColumnMatch(int index)
        {
            columnMatches.RemoveAt(index);
        }

        public void ClearColumnMatches()
        {
            columnMatches.Clear();
        }
    }

    /// <summary>
    /// One column pairing, plus the filter and the scaling to apply to that column's values.
    /// </summary>
    public class ColumnMatch
    {
        public string externalColumnID;					// Excel workbook column name.
        public string applicationColumnID;				// DatabaseServices column name.
        public FilterProperties.Operation filterOperation;
        public string filterValue;                      // The filter value entered by the user.
        /// <summary>
        /// Defaults to 1.0 in both constructors, so values pass through unscaled unless a template
        /// sets another factor.
        /// </summary>
        public double multiplier;                       // Multiplier when reading data into the system.

        public ColumnMatch()
        {
            externalColumnID = "";
            applicationColumnID = "";
            filterValue = "";
            multiplier = 1.0;
        }

        /// <summary>
        /// filterOperation is left at the enum's default value here, and filterValue starts empty.
        /// </summary>
        public ColumnMatch(string externalID, string applicationID)
        {
            externalColumnID = externalID;
            applicationColumnID = applicationID;
            filterValue = "";
            multiplier = 1.0;
        }
    }

    /// <summary>
    /// A table chosen for export and the ordered list of its columns to export.
    /// </summary>
    public class ExportTable
    {
        public string tableID;															// DatabaseServices table name.
        /// <summary>
        /// Not written to or read from XML, so it is false after deserialization until other code
        /// sets it.
        /// </summary>
        [XmlIgnore]
        public bool exists;																// True when the tableID is a valid DatabaseServices table.
        public List<ExportColumn> exportColumns = new List<ExportColumn>();   // One entry for each table column exported.

        public ExportTable()
        {
            tableID = "";
        }

        public ExportTable(string id)
        {
            tableID = id;
        }

        /// <summary>
        /// Appends without a duplicate check and returns the new column's index, which equals the
        /// previous count.
        /// </summary>
        public int AddExportColumn(string columnID)
        {
            ExportColumn exportColumn = new ExportColumn(columnID);

            exportColumns.Add(exportColumn);

            return exportColumns.Count - 1;
        }

        public int NoExportColumns()
        {
            return exportColumns.Count;
        }

        public ExportColumn GetExportColumn(int index)
        {
            ExportColumn exportColumn;

            exportColumn = (ExportColumn)exportColumns[index];

            return exportColumn;
        }

        /// <summary>
        /// Matches column names case-insensitively under the current culture and returns the first
        /// hit, or -1 when the scan reaches the end of the list.
        /// </summary>
        public int GetExportColumnIndex(string columnID)
        {
            int index;
            ExportColumn exportColumn;

            for (index = 0; index < exportColumns.Count; ++index)
            {
                exportColumn = (ExportColumn)exportColumns[index];

                if (string.Compare(exportColumn.columnID, columnID, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                {
                    break;
                }
            }

            if (index == exportColumns.Count) return -1;

            return index;
        }
        
        /// <summary>
        /// Later columns shift down one place, so stored indexes past this point become stale.
        /// </summary>
        public void RemoveExportColumn(int index)
        {
            exportColumns.RemoveAt(index);
        }

        public void ClearExportColumns()
        {
            exportColumns.Clear();
        }
    }
    /// <summary>
    /// One exported column with its filter settings and a multiplier that defaults to 1.0.
    /// </summary>
    public class ExportColumn
    {
        public string columnID;				// DatabaseServices column name.
        public FilterProperties.Operation filterOperation;
        public string filterValue;          // The filter value entered by the user.
        public double multiplier;           // Multiplier when reading data into the system.
        /// <summary>
        /// Runtime-only flag, left out of XML, so it reads back as false.
        /// </summary>
        [XmlIgnore]
        public bool exists;                 // True when the table and culumn exists in the DatabaseServices.

        public ExportColumn()
        {
            columnID = "";
            filterValue = "";
            multiplier = 1.0;
        }

        public ExportColumn(string id)
        {
            columnID = id;
            filterValue = "";
            multiplier = 1.0;
        }
    }

    public partial class ColumnTypeData
    {
        /// <summary>
        /// The constructor sets this to Text and leaves isDate false.
        /// </summary>
        internal TableDefinition.ColumnDataType dataType;
        public bool isDate;

        public ColumnTypeData()
        {
            dataType = TableDefinition.ColumnDataType.Text;
        }
        /// <summary>
        /// Copies both fields from source into this instance, so later changes to source do not
        /// affect it. A null source throws NullReferenceException.
        /// </summary>
        public void Set(ColumnTypeData source)
        {
            dataType = source.dataType;
            isDate = source.isDate;
        }
    }

    /// <summary>
    /// Top-level snapshot that names a database and holds a list of tables, each with its own
    /// columns and rows.
    /// </summary>
    public class ExcelSchema
    {
        public string databaseName;
        public List<ExcelSchemaTable> tables = new List<ExcelSchemaTable>();

        public ExcelSchema()
        {
            databaseName = "";
        }
    }
    public partial class ExcelSchemaTable
    {
        public string TableID;
        public List<ExcelSchemaColumn> columns = new List<ExcelSchemaColumn>();
        public List<ExcelSchemaRow> rows = new List<ExcelSchemaRow>();

        /// <summary>
        /// Starts with empty column and row lists. The caller supplies the table identifier.
        /// </summary>
        public ExcelSchemaTable(string tmpId)
        {
            TableID = tmpId;
        }
    }

    public partial class ExcelSchemaColumn
    {
        public string ColumnID;
        public ColumnTypeData type;

        /// <summary>
        /// Gives each column its own ColumnTypeData, so type is never null right after construction
        /// and columns never share one type object.
        /// </summary>
        public ExcelSchemaColumn(string tmpId)
        {
            ColumnID = tmpId;
            type = new ColumnTypeData();
        }
    }

    public class ExcelSchemaRow
    {
        /// <summary>
        /// Holds one row's cell values as strings in list order.
        /// </summary>
        public List<string> values = new List<string>();
    }

    /// <summary>
    /// Template for a batch run, persisted as XML, that lists project definitions by name.
    /// </summary>
    public class FTETBatchTemplate
    {
        /// <summary>
        /// Excluded from XML, so a freshly read template always starts with this false. Write does
        /// not reset it.
        /// </summary>
        [XmlIgnore]
        public bool changeMade;							// True when the template has been changed since last write.
        public List<FTETBatchProjectDefinition> projects = new List<FTETBatchProjectDefinition>();

        public FTETBatchTemplate()
        {
        }
        /// <summary>
        /// Returns the deserialized template, or null after showing a message, both when the file
        /// is missing and when it cannot be parsed. Callers must check for null.
        /// </summary>
        public static FTETBatchTemplate Read(string fileName)
        {
            FTETBatchTemplate fteBatchTemplate = null;

            if (File.Exists(fileName))
            {
                StatusDisplay.SetStatus(Translator.Translate("Reading analysis template"));
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(FTETBatchTemplate));
                XmlTextReader xmlTextReader = new XmlTextReader(fileName);
                // With DTD processing prohibited, a file that contains a DOCTYPE raises an
                // XmlException. The catch below reports it like any other parse error.
                xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                try
                {
                    fteBatchTemplate = (FTETBatchTemplate)xmlSerializer.Deserialize(xmlTextReader);
                    // The reader is closed on both the success and the failure path so the file is
                    // not left locked. The status text is cleared on both paths.
                    xmlTextReader.Close();
                    StatusDisplay.SetStatus("");
                    return fteBatchTemplate;
                }
                catch (Exception ex)
                {
                    xmlTextReader.Close();
                    ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading template from file") + " " + fileName, ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    StatusDisplay.SetStatus("");
                    return null;
                }
            }
            // Reached only when the file does not exist. The deserializing branch above always
            // returns before this point.
            MessageHelper.ShowMessage(Translator.Translate("Template file") + " " + fileName + " " + Translator.Translate("does not exist"), Translator.Translate("Batch Error"));
            return null;
        }
        /// <summary>
        /// Creates or overwrites fileName as UTF-8 XML and returns true once serialization
        /// finishes. Any exception shows a dialog and returns false.
        /// </summary>
        public static bool Write(string fileName, FTETBatchTemplate template)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(FTETBatchTemplate));
                XmlTextWriter xmlTextWriter = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
                if (null != xmlTextWriter)
                {
                    StatusDisplay.SetStatus(Translator.Translate("Writing analysis template"));
                    xmlSerializer.Serialize(xmlTextWriter, template);
                    xmlTextWriter.Close();
                    StatusDisplay.SetStatus("");
                    return true;
                }
            }
            catch (Exception ex)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing template to file") + " " + fileName, ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                StatusDisplay.SetStatus("");
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// A batch project entry. Only its name is stored.
    /// </summary>
    public class FTETBatchProjectDefinition
    {
        public string name;             // Project name.

        public FTETBatchProjectDefinition()
        {
        }
    }

    /// <summary>
    /// Spelling-check options together with the tables and columns to check, persisted as XML
    /// through Read and Write.
    /// </summary>
    public class SpellingTemplate
    {
        /// <summary>
        /// Has no XmlIgnore attribute, so its text is written to the template file along with the
        /// options.
        /// </summary>
        public string exceptionMessage;                 // Contains an error message, or an empty string when all is well.
        [XmlIgnore]
        public bool changeMade;							// True when the template has been changed since last write.
        public bool ignoreCapitalizedWords;             // True/False
        public bool ignoreAllCapsWords;                 // True/False
        public bool ignoreWordsWithNumbers;             // True/False
        public bool ignoreWordsWithMixedCase;           // True/False
        public bool ignoreDomainNames;                  // True/False
        public bool reportDoubledWords;                 // True/False
        public bool caseSensitive;                      // True/False
        public bool phoneticSuggestions;                // True/False
        public bool typographicalSuggestions;           // True/False
        public bool suggestSplitWords;                  // True/False
        public string userDictionaryFileName;           // The name of the users dictionary file.
        public List<SpellingTable> spellingTables = new List<SpellingTable>();

        /// <summary>
        /// Seven options start true and three start false: ignoreDomainNames, caseSensitive and
        /// suggestSplitWords. An element missing from a template file keeps the default set here,
        /// because the deserializer only assigns the elements it finds.
        /// </summary>
        public SpellingTemplate()
        {
            exceptionMessage = "";
            userDictionaryFileName = "";
            phoneticSuggestions = true;
            typographicalSuggestions = true;
            reportDoubledWords = true;
            ignoreCapitalizedWords = true;
            ignoreAllCapsWords = true;
            ignoreWordsWithNumbers = true;
            ignoreWordsWithMixedCase = true;
        }
        /// <summary>
        /// Behaves like FTETBatchTemplate.Read with a different status text and error caption. It
        /// returns null when the file is missing or unreadable, after telling the user.
        /// </summary>
        public static SpellingTemplate Read(string fileName)
        {
            SpellingTemplate spellingTemplate = null;

            if (File.Exists(fileName))
            {
                StatusDisplay.SetStatus(Translator.Translate("Reading spelling template"));
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SpellingTemplate));
                XmlTextReader xmlTextReader = new XmlTextReader(fileName);
                xmlTextReader.DtdProcessing = DtdProcessing.Prohibit;
                try
                {
                    spellingTemplate = (SpellingTemplate)xmlSerializer.Deserialize(xmlTextReader);
                    xmlTextReader.Close();
                    StatusDisplay.SetStatus("");
                    return spellingTemplate;
                }
                catch (Exception ex)
                {
                    xmlTextReader.Close();
                    ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading template from file") + " " + fileName, ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    StatusDisplay.SetStatus("");
                    return null;
                }
            }
            MessageHelper.ShowMessage(Translator.Translate("Template file") + " " + fileName + " " + Translator.Translate("does not exist"), Translator.Translate("Spelling Checker Error"));
            return null;
        }
        /// <summary>
        /// Overwrites fileName with UTF-8 XML. It returns true on success and false after showing
        /// an error dialog. changeMade is not touched.
        /// </summary>
        public static bool Write(string fileName, SpellingTemplate template)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(SpellingTemplate));
                XmlTextWriter xmlTextWriter = new XmlTextWriter(fileName, System.Text.Encoding.UTF8);
                if (null != xmlTextWriter)
                {
                    StatusDisplay.SetStatus(Translator.Translate("Writing spelling template"));
                    xmlSerializer.Serialize(xmlTextWriter, template);
                    xmlTextWriter.Close();
                    StatusDisplay.SetStatus("");
                    return true;
                }
            }
            catch (Exception ex)
            {
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing template to file") + " " + fileName, ex, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                StatusDisplay.SetStatus("");
                return false;
            }
            return false;
        }
        /// <summary>
        /// Appends without a duplicate check. The result is the index of the new table, which
        /// equals the previous count.
        /// </summary>
        public int AddSpellingTable(string tableID)
        {
            SpellingTable spellingTable = new SpellingTable(tableID);

            spellingTables.Add(spellingTable);

            return spellingTables.Count - 1;
        }

        public int NoSpellingTables()
        {
            return spellingTables.Count;
        }

        public SpellingTable GetSpellingTable(int index)
        {
            SpellingTable spellingTable;

            spellingTable = (SpellingTable)spellingTables[index];

            return spellingTable;
        }

        /// <summary>
        /// Linear, case-insensitive scan under the current culture. It returns the first matching
        /// index, or -1 when the loop runs to the count.
        /// </summary>
        public int GetSpellingTableIndex(string tableID)
        {
            int index;
            SpellingTable spellingTable;

            for (index = 0; index < spellingTables.Count; ++index)
            {
                spellingTable = (SpellingTable)spellingTables[index];

                if (string.Compare(spellingTable.tableID, tableID, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                {
                    break;
                }
            }

            if (index == spellingTables.Count) return -1;

            return index;
        }

        public void RemoveSpellingTable(int index)
        {
            spellingTables.RemoveAt(index);
        }

        public void ClearSpellingTables()
        {
            spellingTables.Clear();
        }

        /// <summary>
        /// Drops selections the project can no longer honor. A table stays only when
        /// ProjectDataManager finds it by name and it is not hidden. A column stays only when its
        /// table finds it and its IncludeTimeline is true.
        /// </summary>
        public void RemoveInvalidTablesAndColumns()
        {
            int tableIndex;
            int columnIndex;
            SpellingTable spellingTable;
            TableDefinition dSTable;
            SpellingColumn spellingColumn;
            AnalysisOptions dSColumn;

            //
            // Remove all tables which do no longer exist or which is not visible.
            //
            for (tableIndex = NoSpellingTables() - 1; tableIndex >= 0; --tableIndex)
            {
                spellingTable = GetSpellingTable(tableIndex);

                dSTable = ProjectDataManager.FindTableByName(spellingTable.tableID);

                if (null == dSTable)
                {
                    RemoveSpellingTable(tableIndex);
                    continue;
                }
                if (dSTable.IsHidden)
                {
                    RemoveSpellingTable(tableIndex);
                    continue;
                }
            }
            //
            // Remove all table columns which do no longer exist or which is not visible.
            //
            for (tableIndex = 0; tableIndex < NoSpellingTables(); tableIndex++)
            {
                spellingTable = GetSpellingTable(tableIndex);

                dSTable = ProjectDataManager.FindTableByName(spellingTable.tableID);

                if (null != dSTable)
                {
                    // Columns are walked backward for the same reason as tables above. A table
                    // left with no columns stays in the list.
                    for (columnIndex = spellingTable.NoSpellingColumns() - 1; columnIndex >= 0; --columnIndex)
                    {
                        spellingColumn = spellingTable.GetSpellingColumn(columnIndex);

                        dSColumn = dSTable.FindColumn(spellingColumn.columnID);

                        if (null == dSColumn)
                        {
                            spellingTable.RemoveSpellingColumn(columnIndex);
                            continue;
                        }
                        if (!dSColumn.IncludeTimeline)
                        {
                            spellingTable.RemoveSpellingColumn(columnIndex);
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Discards the current selection and rebuilds it with every visible table and, within each
        /// one, every column whose IncludeTimeline is true. This is the same set
        /// RemoveInvalidTablesAndColumns would keep.
        /// </summary>
        public void SetAllTablesAndColumns()
        {
            int index;
            int index2;
            int noTables;
            int tableIndex;
            SpellingTable spellingTable;
            TableDefinition dSTable;
            AnalysisOptions dSColumn;

            spellingTables.Clear();

            // Each integer from 0 to the count minus one is cast to TableKind. Every such value
            // must map to a table, because the result is dereferenced without a null check.
            noTables = ProjectDataManager.GetTableCount();

            for (index = 0; index < noTables; ++index)
            {
                dSTable = ProjectDataManager.FindTableByKind((TableDefinition.TableKind)index);

                if (!dSTable.IsHidden)
                {
                    // A visible table is added even when none of its columns qualify, so it may
                    // end up with an empty column list.
                    tableIndex = AddSpellingTable(dSTable.Name);

                    spellingTable = GetSpellingTable(tableIndex);

                    for (index2 = 0; index2 < dSTable.ColumnCount; index2++)
                    {
                        dSColumn = dSTable.GetColumn(index2);

                        if (dSColumn.IncludeTimeline)
                        {
                            spellingTable.AddSpellingColumn(dSColumn.Name);
                        }
                    }
                }
            }
        }

    }
    /// <summary>
    /// A table selected for spell checking, with its selected columns in list order.
    /// </summary>
    public class SpellingTable
    {
        public string tableID;															// DatabaseServices table name.
        /// <summary>
        /// Runtime-only flag, left out of XML, so it reads back as false.
        /// </summary>
        [XmlIgnore]
        public bool exists;																// True when the tableID is a valid DatabaseServices table.
        public List<SpellingColumn> spellingColumns = new List<SpellingColumn>();   // One entry for each table column exported.

        public SpellingTable()
        {
            tableID = "";
        }

        public SpellingTable(string id)
        {
            tableID = id;
        }

        /// <summary>
        /// Appends without checking for duplicates and returns the new column's index.
        /// </summary>
        public int AddSpellingColumn(string columnID)
        {
            SpellingColumn exportColumn = new SpellingColumn(columnID);

            spellingColumns.Add(exportColumn);

            return spellingColumns.Count - 1;
        }

        public int NoSpellingColumns()
        {
            return spellingColumns.Count;
        }

        public SpellingColumn GetSpellingColumn(int index)
        {
            SpellingColumn exportColumn;

            exportColumn = (SpellingColumn)spellingColumns[index];

            return exportColumn;
        }

        /// <summary>
        /// Compares column names ignoring case under the current culture and returns the first
        /// match, or -1 when none is found.
        /// </summary>
        public int GetSpellingColumnIndex(string columnID)
        {
            int index;
            SpellingColumn exportColumn;

            for (index = 0; index < spellingColumns.Count; ++index)
            {
                exportColumn = (SpellingColumn)spellingColumns[index];

                if (string.Compare(exportColumn.columnID, columnID, true, System.Globalization.CultureInfo.CurrentCulture) == 0)
                {
                    break;
                }
            }

            if (index == spellingColumns.Count) return -1;

            return index;
        }

        /// <summary>
        /// Shifts later columns down by one. RemoveInvalidTablesAndColumns calls this from the end
        /// of the list so that the shift is harmless.
        /// </summary>
        public void RemoveSpellingColumn(int index)
        {
            spellingColumns.RemoveAt(index);
        }

        public void ClearSpellingColumns()
        {
            spellingColumns.Clear();
        }
    }
    /// <summary>
    /// A column selected for spell checking, identified by name only.
    /// </summary>
    public class SpellingColumn
    {
        public string columnID;															// DatabaseServices column name.
        /// <summary>
        /// Not serialized, so it is false after a template is read.
        /// </summary>
        [XmlIgnore]
        public bool exists;																// True when the columnID is a valid DatabaseServices column.

        public SpellingColumn()
        {
            columnID = "";
        }

        public SpellingColumn(string id)
        {
            columnID = id;
        }
    }
}
