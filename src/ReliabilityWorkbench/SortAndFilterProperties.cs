/*
 * Holds the sort and filter settings for a table view and turns filter choices into display text
 * and SQL operators. SortProperties keeps up to three sort keys, each a column index, a Sorter
 * method and an alphanumeric flag. FilterProperties keeps two filters, each a column with two
 * operations, the values they compare against and the logic joining them, plus a row limit and a
 * where clause string. Both classes have a Set method that copies every field from another
 * instance over this one's. The static helpers map each enum value to translated text or an SQL
 * comparison operator, and report how many values each enum has.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Text;

namespace ReliabilityWorkbench
{
    public class SortProperties
    {
        public int columnIndex1;
        public int columnIndex2;
        public int columnIndex3;
        public Sorter.SortMethod method1;
        public Sorter.SortMethod method2;
        public Sorter.SortMethod method3;
        public bool alphaNumeric1, alphaNumeric2, alphaNumeric3;

        /// <summary>
        /// Only the first key starts on a column (index 0, alphanumeric on); keys 2 and 3 start at
        /// -1, and every method keeps its enum's default value.
        /// </summary>
        public SortProperties()
        {
            columnIndex1 = 0;
			alphaNumeric1 = true;

            columnIndex2 = -1;
            columnIndex3 = -1;
        }

        /// <summary>
        /// Every field is a value type, so the copy is independent of source afterwards.
        /// </summary>
        public void Set(SortProperties source)
        {
            columnIndex1 = source.columnIndex1;
            columnIndex2 = source.columnIndex2;
            columnIndex3 = source.columnIndex3;
            method1 = source.method1;
            method2 = source.method2;
            method3 = source.method3;
            alphaNumeric1 = source.alphaNumeric1;
            alphaNumeric2 = source.alphaNumeric2;
            alphaNumeric3 = source.alphaNumeric3;
        }
    }

    public class FilterProperties
    {
        public int filter1ColumnIndex;
        public Operation filter1Operation1, filter1Operation2;
        public Logic filter1Logic;
        public string filter1Value1, filter1Value2;

        public int filter2ColumnIndex;
        public Operation filter2Operation1, filter2Operation2;
        public Logic filter2Logic;
        public string filter2Value1, filter2Value2;

        public bool byTreeControlSelection;
        public RowRestriction rowRestriction;

        public string whereClause;

        /// <summary>
        /// Filter 1 starts on column 0 and filter 2 at -1. Operations and logics default to
        /// NOFILTER and NULL (value 0), the row restriction to ALL, and every value string to empty
        /// rather than null.
        /// </summary>
        public FilterProperties()
        {
            filter1Value1 = "";
            filter1Value2 = "";
            filter2Value1 = "";
            filter2Value2 = "";

            filter2ColumnIndex = -1;

            whereClause = "";
        }

        /// <summary>
        /// Copies every field, including rowRestriction and whereClause; strings are immutable, so
        /// reassigning them in source later leaves this copy unchanged.
        /// </summary>
        public void Set(FilterProperties source)
        {
            filter1ColumnIndex = source.filter1ColumnIndex;
            filter2ColumnIndex = source.filter2ColumnIndex;
            filter1Operation1 = source.filter1Operation1;
            filter1Operation2 = source.filter1Operation2;
            filter2Operation1 = source.filter2Operation1;
            filter2Operation2 = source.filter2Operation2;
            filter1Logic = source.filter1Logic;
            filter2Logic = source.filter2Logic;
            filter1Value1 = source.filter1Value1;
            filter1Value2 = source.filter1Value2;
            filter2Value1 = source.filter2Value1;
            filter2Value2 = source.filter2Value2;
            byTreeControlSelection = source.byTreeControlSelection;

            rowRestriction = source.rowRestriction;
            whereClause = source.whereClause;
        }

        public enum Operation
        {
            NOFILTER = 0,
            EQUALS = 1,
            DOESNOTEQUAL = 2,
            ISGREATERTHAN = 3,
            ISGREATERTHANOREQUALTO = 4,
            ISLESSTHAN = 5,
            ISLESSTHANOREQUALTO = 6,
            CONTAINS = 7,
        };

        public enum Logic
        {
            NULL = 0,
            AND = 1,
            OR = 2,
        };

        public enum RowRestriction
        {
            ALL = 0,
            TOP100 = 1,
            TOP1000 = 2,
            TOP10000 = 3,
        };

        /// <summary>
        /// Hard-coded to the eight Operation members, NOFILTER (0) through CONTAINS (7), so it must
        /// be changed by hand if the enum grows, unlike GetNoRowRestrictions.
        /// </summary>
        public static int GetNoOperations()
        {
            return 8;
        }

        /// <summary>
        /// Returns the translated label for an operation; a value outside the enum, such as
        /// (Operation)8, falls through to an empty string.
        /// </summary>
        public static string GetOperationText(Operation operation)
        {
            if (operation == Operation.NOFILTER) return Translator.Translate("no filter");
            if (operation == Operation.CONTAINS) return Translator.Translate("contains");
            if (operation == Operation.DOESNOTEQUAL) return Translator.Translate("does not equal");
            if (operation == Operation.EQUALS) return Translator.Translate("equals");
            if (operation == Operation.ISGREATERTHAN) return Translator.Translate("is greater than");
            if (operation == Operation.ISGREATERTHANOREQUALTO) return Translator.Translate("is greater than or equal to");
            if (operation == Operation.ISLESSTHAN) return Translator.Translate("is less than");
            if (operation == Operation.ISLESSTHANOREQUALTO) return Translator.Translate("is less than or equal to");
            return "";
        }

        /// <summary>
        /// NOFILTER has no SQL operator and yields an empty string, the same result as any
        /// undefined value; CONTAINS maps to LIKE and the rest to comparison operators.
        /// </summary>
        public static string GetOperationSQL(Operation operation)
        {
            if (operation == Operation.CONTAINS) return "LIKE";
            if (operation == Operation.DOESNOTEQUAL) return "<>";
            if (operation == Operation.EQUALS) return "=";
            if (operation == Operation.ISGREATERTHAN) return ">";
            if (operation == Operation.ISGREATERTHANOREQUALTO) return ">=";
            if (operation == Operation.ISLESSTHAN) return "<";
            if (operation == Operation.ISLESSTHANOREQUALTO) return "<=";
            return "";
        }

        /// <summary>
        /// Hard-coded to the three Logic members NULL, AND and OR.
        /// </summary>
        public static int GetNoLogics()
        {
            return 3;
        }

        public static string GetLogicText(Logic logic)
        {
            // NULL gives a single untranslated space, not the empty string returned for undefined
            // values.
            if (logic == Logic.NULL) return " ";
            if (logic == Logic.AND) return Translator.Translate("AND");
            if (logic == Logic.OR) return Translator.Translate("OR");
            return "";
        }

        public static int GetNoRowRestrictions()
        {
            // Counted from the enum itself, so for the four members ALL to TOP10000 this returns 4
            // and picks up any added member.
            Array arrayOfRowRestrictions = Enum.GetValues(typeof(FilterProperties.RowRestriction));
            return arrayOfRowRestrictions.Length;
        }

        public static string GetRowRestrictionText(RowRestriction rowRestriction)
        {
            // Each member maps to a translated label; an undefined value returns an empty string.
            if (rowRestriction == RowRestriction.ALL) return Translator.Translate("All rows");
            if (rowRestriction == RowRestriction.TOP100) return Translator.Translate("Top 100 rows");
            if (rowRestriction == RowRestriction.TOP1000) return Translator.Translate("Top 1000 rows");
            if (rowRestriction == RowRestriction.TOP10000) return Translator.Translate("Top 10000 rows");
            return "";
        }
    }
}
