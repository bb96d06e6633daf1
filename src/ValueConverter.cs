/*
 * Converts between numbers, dates, booleans, colours, paths and their text forms. Most parsers
 * return a sentinel in place of throwing: double.MinValue, int.MinValue or GetInvalidValue.
 * Formatting and parsing mostly follow the current culture. The Invariant pair uses en-US instead,
 * so a decimal point is always '.'. FormatNumberWithSettings and the two Round methods pick a
 * format string from the DigitPrecision value.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.IO;

internal class ValueConverter
{
	public enum DigitPrecision
	{
		Digits2,
		Digits3,
		Digits4,
		Digits6,
		Digits9
	}

	public enum NumberFormatMode
	{
		Automatic,
		Exponent
	}

	public static int GetDefaultPrecision()
	{
		return 5;
	}

	/// <summary>
	/// Returns the digit count as text, or "" for a value outside the five named members.
	/// </summary>
	public static string GetDigitsText(ValueConverter.DigitPrecision precision)
	{
		if (precision == ValueConverter.DigitPrecision.Digits2)
		{
			return "2";
		}
		if (precision == ValueConverter.DigitPrecision.Digits3)
		{
			return "3";
		}
		if (precision == ValueConverter.DigitPrecision.Digits4)
		{
			return "4";
		}
		if (precision == ValueConverter.DigitPrecision.Digits6)
		{
			return "6";
		}
		if (precision == ValueConverter.DigitPrecision.Digits9)
		{
			return "9";
		}
		return "";
	}

	public static int GetMinPrecision()
	{
		return 2;
	}

	public static string GetFormatModeName(ValueConverter.NumberFormatMode mode)
	{
		if (mode == ValueConverter.NumberFormatMode.Automatic)
		{
			return Translator.Translate("Automatic");
		}
		if (mode == ValueConverter.NumberFormatMode.Exponent)
		{
			return Translator.Translate("Exponent");
		}
		return "";
	}

	public static string FormatDateTime(double value)
	{
		return ValueConverter.FormatTicks(value, false);
	}

	public static string FormatDateTime(double value, bool isoFormat)
	{
		return ValueConverter.FormatTicks(value, isoFormat);
	}

	/// <summary>
	/// Truncates the double to whole ticks and clamps it into DateTime's range, so out-of-range
	/// values give DateTime.MinValue or MaxValue rather than an exception.
	/// </summary>
	private static string FormatTicks(double value, bool isoFormat)
	{
		long i = (long)value;
		long ticks = i;
		DateTime minimum = DateTime.MinValue;
		if (ticks < minimum.Ticks)
		{
			DateTime minValue = DateTime.MinValue;
			i = minValue.Ticks;
		}
		long ticks2 = i;
		DateTime maxValue = DateTime.MaxValue;
		if (ticks2 > maxValue.Ticks)
		{
			DateTime minValue2 = DateTime.MaxValue;
			i = minValue2.Ticks;
		}
		if (isoFormat)
		{
			DateTime dateTime = new DateTime(i);
			// The ISO form is yyyy-MM-dd, with " HH:mm:ss" appended only when the time of day is
			// not exactly midnight to the second. Milliseconds are dropped.
			string text = dateTime.Year.ToString("00") + "-" + dateTime.Month.ToString("00") + "-" + dateTime.Day.ToString("00");
			if (dateTime.Hour != 0 || dateTime.Minute != 0 || dateTime.Second != 0)
			{
				text = string.Concat(new string[]
				{
					text,
					" ",
					dateTime.Hour.ToString("00"),
					":",
					dateTime.Minute.ToString("00"),
					":",
					dateTime.Second.ToString("00")
				});
			}
			return text;
		}
		DateTime dateTime2 = new DateTime(i);
		// The non-ISO form uses the current culture's default date and time pattern.
		return dateTime2.ToString();
	}

	public static string FormatShortDate(double value)
	{
		long i = (long)value;
		long ticks = i;
		DateTime minValue = DateTime.MinValue;
		if (ticks < minValue.Ticks)
		{
			DateTime minValue2 = DateTime.MinValue;
			i = minValue2.Ticks;
		}
		long ticks2 = i;
		DateTime maxValue = DateTime.MaxValue;
		if (ticks2 > maxValue.Ticks)
		{
			DateTime minValue3 = DateTime.MaxValue;
			i = minValue3.Ticks;
		}
		DateTime dateTime = new DateTime(i);
		return dateTime.ToShortDateString();
	}

	/// <summary>
	/// Parses with the current culture. Empty or unparsable text returns the GetInvalidValue
	/// sentinel, which callers must compare against.
	/// </summary>
	public static double ParseDateTicks(string text)
	{
		if (text.Length == 0)
		{
			return ValueConverter.GetInvalidValue();
		}
		double result;
		try
		{
			DateTime dateTime = DateTime.Parse(text);
			result = (double)dateTime.Ticks;
		}
		catch (Exception)
		{
			result = ValueConverter.GetInvalidValue();
		}
		return result;
	}

	public static string FormatNumber(double value)
	{
		string result = "";
		result = Convert.ToString(value);
		return result;
	}

	/// <summary>
	/// The project is fetched up front but only read when useSettings is true. A precision outside
	/// the five members returns "".
	/// </summary>
	public static string FormatNumberWithSettings(double value, bool useSettings)
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		string result = "";
		if (!useSettings)
		{
			result = Convert.ToString(value);
		}
		else if (project.NumberFormatMode == ValueConverter.NumberFormatMode.Exponent)
		{
			if (project.DigitPrecision == ValueConverter.DigitPrecision.Digits2)
			{
				// Exponent mode fixes the mantissa to the digit count: Digits3 turns 12345 into
				// "1.23E+4".
				result = value.ToString("0.0E+0");
			}
			else if (project.DigitPrecision == ValueConverter.DigitPrecision.Digits3)
			{
				result = value.ToString("0.00E+0");
			}
			else if (project.DigitPrecision == ValueConverter.DigitPrecision.Digits4)
			{
				result = value.ToString("0.000E+0");
			}
			else if (project.DigitPrecision == ValueConverter.DigitPrecision.Digits6)
			{
				result = value.ToString("0.00000E+0");
			}
			else if (project.DigitPrecision == ValueConverter.DigitPrecision.Digits9)
			{
				result = value.ToString("0.00000000E+0");
			}
		}
		else if (project.DigitPrecision == ValueConverter.DigitPrecision.Digits2)
		{
			// Automatic mode uses G-format, which switches to exponent form only for large or
			// small exponents. For example, G3 gives "0.125" for 0.125 but "1.23E+04" for 12345.
			result = value.ToString("G2");
		}
		else if (project.DigitPrecision == ValueConverter.DigitPrecision.Digits3)
		{
			result = value.ToString("G3");
		}
		else if (project.DigitPrecision == ValueConverter.DigitPrecision.Digits4)
		{
			result = value.ToString("G4");
		}
		else if (project.DigitPrecision == ValueConverter.DigitPrecision.Digits6)
		{
			result = value.ToString("G6");
		}
		else if (project.DigitPrecision == ValueConverter.DigitPrecision.Digits9)
		{
			result = value.ToString("G9");
		}
		return result;
	}

	public static string FormatInvariant(double value)
	{
		string result = "";
		// en-US always writes '.' as the decimal point, so the text can be read back by
		// ParseInvariantDouble whatever the user's culture.
		result = value.ToString("G", CultureInfo.CreateSpecificCulture("en-US"));
		return result;
	}

	public static string FormatInteger(int value)
	{
		string result = Convert.ToString(value);
		return result;
	}

	/// <summary>
	/// Empty text gives 0.0. Overflow, format and argument errors all give double.MinValue, so a
	/// caller cannot tell which one occurred.
	/// </summary>
	public static double ParseInvariantDouble(string text)
	{
		if (text.Length == 0)
		{
			return 0.0;
		}
		double result;
		try
		{
			double num = Convert.ToDouble(text, CultureInfo.CreateSpecificCulture("en-US"));
			result = num;
		}
		catch (OverflowException)
		{
			result = double.MinValue;
		}
		catch (FormatException)
		{
			result = double.MinValue;
		}
		catch (ArgumentException)
		{
			result = double.MinValue;
		}
		return result;
	}

	public static double ParseDouble(string text)
	{
		if (text.Length == 0)
		{
			return 0.0;
		}
		double result;
		try
		{
			double num = Convert.ToDouble(text);
			result = num;
		}
		catch (OverflowException)
		{
			result = double.MinValue;
		}
		catch (FormatException)
		{
			result = double.MinValue;
		}
		catch (ArgumentException)
		{
			result = double.MinValue;
		}
		return result;
	}

	/// <summary>
	/// There is no empty check here. Empty text throws FormatException and returns int.MinValue,
	/// while a null string gives 0 through Convert.ToInt32.
	/// </summary>
	public static int ParseInt(string text)
	{
		int result;
		try
		{
			int num = Convert.ToInt32(text);
			result = num;
		}
		catch (OverflowException)
		{
			result = int.MinValue;
		}
		catch (FormatException)
		{
			result = int.MinValue;
		}
		catch (ArgumentException)
		{
			result = int.MinValue;
		}
		return result;
	}

	public static string FormatBool(bool value)
	{
		if (value)
		{
			return Translator.Translate("True");
		}
		return Translator.Translate("False");
	}

	/// <summary>
	/// Compares against the English words, not the translated text that FormatBool returns.
	/// </summary>
	public static bool IsTrueText(string text)
	{
		return text.ToUpper() == "TRUE";
	}

	public static bool IsBoolText(string text)
	{
		return text.ToUpper() == "TRUE" || text.ToUpper() == "FALSE";
	}

	public static Color ColorFromArgb(int argb)
	{
		return Color.FromArgb(argb);
	}

	public static int ColorToArgb(Color color)
	{
		return color.ToArgb();
	}

	/// <summary>
	/// -1 is the ARGB value of opaque white. When avoidWhite is set, it is swapped for a fixed
	/// non-white value.
	/// </summary>
	public static int ColorToArgbOrDefault(Color color, bool avoidWhite)
	{
		int num = color.ToArgb();
		if (avoidWhite && num == -1)
		{
			return -65794;
		}
		return num;
	}

	public static int GetMinInt()
	{
		return -2147483648;
	}

	public static int GetMaxInt()
	{
		return 2147483647;
	}

	public static double GetLowestDouble()
	{
		return -1E+300;
	}

	public static double GetSmallDouble()
	{
		return 1E-300;
	}

	public static double GetLargeDouble()
	{
		return 1E+300;
	}

	public static double GetInvalidValue()
	{
		return 6.33032064E+17;
	}

	/// <summary>
	/// Rounds by formatting to G-format and parsing back with ParseDouble. Both steps use the
	/// current culture, so the separator round-trips. 1234.5 with Digits2 becomes "1.2E+03", which
	/// is 1200. An unknown precision leaves the text empty, so the result is 0.0.
	/// </summary>
	public static double RoundToDigits(double value, ValueConverter.DigitPrecision precision)
	{
		string text = "";
		if (precision == ValueConverter.DigitPrecision.Digits2)
		{
			text = value.ToString("G2");
		}
		else if (precision == ValueConverter.DigitPrecision.Digits3)
		{
			text = value.ToString("G3");
		}
		else if (precision == ValueConverter.DigitPrecision.Digits4)
		{
			text = value.ToString("G4");
		}
		else if (precision == ValueConverter.DigitPrecision.Digits6)
		{
			text = value.ToString("G6");
		}
		else if (precision == ValueConverter.DigitPrecision.Digits9)
		{
			text = value.ToString("G9");
		}
		return ValueConverter.ParseDouble(text);
	}

	/// <summary>
	/// Rounds to a fixed number of decimals through text the same way: 3.14159 with Digits3 becomes
	/// "3.142". An unknown precision gives 0.0.
	/// </summary>
	public static double RoundToDecimals(double value, ValueConverter.DigitPrecision precision)
	{
		string text = "";
		if (precision == ValueConverter.DigitPrecision.Digits2)
		{
			text = value.ToString("0.00");
		}
		else if (precision == ValueConverter.DigitPrecision.Digits3)
		{
			text = value.ToString("0.000");
		}
		else if (precision == ValueConverter.DigitPrecision.Digits4)
		{
			text = value.ToString("0.0000");
		}
		else if (precision == ValueConverter.DigitPrecision.Digits6)
		{
			text = value.ToString("0.000000");
		}
		else if (precision == ValueConverter.DigitPrecision.Digits9)
		{
			text = value.ToString("0.000000000");
		}
		return ValueConverter.ParseDouble(text);
	}

	public static double OneMinusExp(double value)
	{
		// Near zero, 1 minus e^x is about -x, which avoids the lost precision of subtracting two
		// nearly equal numbers.
		if (Math.Abs(value) < 1E-10)
		{
			return -value;
		}
		return 1.0 - Math.Exp(value);
	}

	public static bool ContainsText(string text, string search, bool caseSensitive)
	{
		if (caseSensitive)
		{
			return text.Contains(search);
		}
		string value = text.ToLower();
		string value2 = search.ToLower();
		return value.Contains(value2);
	}

	/// <summary>
	/// Replaces every match from left to right; string.Compare's ignore-case flag is the inverse of
	/// caseSensitive. After each replacement the scan resumes past the inserted text, so a
	/// replacement that contains the search is not re-matched. Example: "aaa" with "a" replaced by
	/// "ba" gives "bababa". An empty search returns the text unchanged.
	/// </summary>
	public static string ReplaceAll(string text, string search, string replacement, bool caseSensitive)
	{
		bool flag = true;
		if (caseSensitive)
		{
			flag = false;
		}
		string source = text;
		string result = text;
		int start = 0;
		int length;
		int length2;
		int length3;
		int pos;
		while (true)
		{
			length = source.Length;
			length2 = search.Length;
			length3 = replacement.Length;
			if (length2 == 0)
			{
				break;
			}
			pos = -1;
			for (int i = start; i <= length - length2; i++)
			{
				if (string.Compare(source, i, search, 0, length2, flag) == 0)
				{
					pos = i;
					start = i + length3;
					break;
				}
			}
			if (pos == -1)
			{
				return result;
			}
			result = source.Substring(0, pos);
			result += replacement;
			result += source.Substring(pos + length2, length - pos - length2);
			source = result;
		}
		return result;
	}

	/// <summary>
	/// Returns true only for a non-empty directory part. A null directory from a root or null path
	/// makes .Length throw, and the catch turns that into false.
	/// </summary>
	public static bool HasDirectory(string path)
	{
		try
		{
			string directoryName = Path.GetDirectoryName(path);
			if (directoryName.Length > 0)
			{
				return true;
			}
		}
		catch (Exception)
		{
			return false;
		}
		return false;
	}

	/// <summary>
	/// defaultValue is returned only when GetDirectoryName throws. A null or empty directory is
	/// passed through as it is.
	/// </summary>
	public static string GetDirectoryOrDefault(string defaultValue, string path)
	{
		string result = defaultValue;
		string fallback;
		try
		{
			result = Path.GetDirectoryName(path);
		}
		catch
		{
			fallback = defaultValue;
			return fallback;
		}
		return result;
	}

	/// <summary>
	/// The extension is given without a dot, and a backslash joins the parts: "C:\\a\\b.txt" with
	/// "xml" gives "C:\\a\\b.xml".
	/// </summary>
	public static string ChangeExtension(string path, string extension)
	{
		if (path.Length == 0)
		{
			return "";
		}
		string directoryName = Path.GetDirectoryName(path);
		string fileNameWithoutExtension = Path.GetFileNameWithoutExtension(path);
		if (directoryName.Length > 0)
		{
			return string.Concat(new string[]
			{
				directoryName,
				"\\",
				fileNameWithoutExtension,
				".",
				extension
			});
		}
		return fileNameWithoutExtension + "." + extension;
	}

	/// <summary>
	/// Splits on '.' and stores up to four parts in Left, Top, Right and Bottom, in that order.
	/// "1.2.3" leaves Bottom unassigned, extra parts are ignored, and a part that isn't a number
	/// becomes int.MinValue.
	/// </summary>
	public static Insets ParseVersion(string text)
	{
		Insets result = new Insets();
		string[] array = text.Split(new string[]
		{
			"."
		}, StringSplitOptions.None);
		for (int i = 0; i < array.Length; i++)
		{
			if (i == 0)
			{
				result.Left = ValueConverter.ParseInt(array[i]);
			}
			else if (i == 1)
			{
				result.Top = ValueConverter.ParseInt(array[i]);
			}
			else if (i == 2)
			{
				result.Right = ValueConverter.ParseInt(array[i]);
			}
			else if (i == 3)
			{
				result.Bottom = ValueConverter.ParseInt(array[i]);
			}
		}
		return result;
	}

	public static string GetNotSetLabel()
	{
		return " " + Translator.Translate("Not set");
	}

	public static string GetAllLabel()
	{
		return " " + Translator.Translate("All");
	}

	public static string GetSystemLabel()
	{
		return " " + Translator.Translate("System");
	}

	public static string GetEndEffectsLabel()
	{
		return " " + Translator.Translate("End effects");
	}

	public static string StripQuotes(string text)
	{
		string result = text;
		// Removes one pair of single quotes only when they open and close the text. A lone "'"
		// stays, and "''" becomes "".
		if (text.Length > 1 && text.Substring(0, 1) == "'" && text.Substring(text.Length - 1, 1) == "'")
		{
			result = text.Substring(1, text.Length - 2);
		}
		return result;
	}

	public static int CompareIgnoreCase(string first, string second)
	{
		return string.Compare(first, second, true, CultureInfo.CurrentCulture);
	}

	public static string NewId()
	{
		return Guid.NewGuid().ToString();
	}
}
