/*
 * Compares two strings so that runs of digits order by numeric size rather than character by
 * character. Each string is split into maximal runs of digits and non-digits. Every digit run in
 * both strings is then left-padded with zeros to the length of the longest digit run found in
 * either string. The rebuilt strings are compared case-insensitively through
 * ValueConverter.CompareIgnoreCase. As an IComparer it is what Sorter passes to Array.Sort for
 * ALPHANUMERIC keys.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Text;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace ReliabilityWorkbench
{
    public class AlphaNumericCompare : System.Collections.IComparer
    {
        public int Compare(object x, object y)
        {
            // Both arguments must be strings: any other type throws InvalidCastException, and a
            // null makes the Length check below throw.
            string s1 = (string)x;
            string s2 = (string)y;

            List<string> sepStr1 = new List<string>();
            List<string> sepStr2 = new List<string>();
            List<bool> numeric1 = new List<bool>();
            List<bool> numeric2 = new List<bool>();


            int i = 0;
            int lastCheckPoint = 0;
            for (i = 0; i < s1.Length; i++)
            {
                bool s1IsNumeric = true;
                if (s1[i] < '0' || s1[i] > '9') s1IsNumeric = false;
                bool s1IsNextNumeric = true;
                if (i < s1.Length - 1)
                {
                    if (s1[i + 1] < '0' || s1[i + 1] > '9') s1IsNextNumeric = false;
                }
                // A run closes at the last character or where digit status changes. For example,
                // "ab12c" gives "ab" (text), "12" (digits), "c" (text). An empty string gives no
                // runs.
                if (i == s1.Length - 1 || s1IsNumeric != s1IsNextNumeric)
                {
                    sepStr1.Add(s1.Substring(lastCheckPoint, i - lastCheckPoint + 1));
                    numeric1.Add(s1IsNumeric);
                    lastCheckPoint = i + 1;
                }
            }

            lastCheckPoint = 0;
            for (i = 0; i < s2.Length; i++)
            {
                bool s2IsNumeric = true;
                if (s2[i] < '0' || s2[i] > '9') s2IsNumeric = false;
                bool s2IsNextNumeric = true;
                if (i < s2.Length - 1)
                {
                    if (s2[i + 1] < '0' || s2[i + 1] > '9') s2IsNextNumeric = false;
                }
                if (i == s2.Length - 1 || s2IsNumeric != s2IsNextNumeric)
                {
                    sepStr2.Add(s2.Substring(lastCheckPoint, i - lastCheckPoint + 1));
                    numeric2.Add(s2IsNumeric);
                    lastCheckPoint = i + 1;
                }
            }

            // MaxStrLength ends as the longest digit run across both strings. It is zero only when
            // neither string has a digit, and then the originals are compared unchanged.
            int MaxStrLength = 0;
            for (i = 0; i < numeric1.Count; i++)
            {
                if (numeric1[i] == true)
                {
                    if (sepStr1[i].Length > MaxStrLength) MaxStrLength = sepStr1[i].Length;
                }
            }
            for (i = 0; i < numeric2.Count; i++)
            {
                if (numeric2[i] == true)
                {
                    if (sepStr2[i].Length > MaxStrLength) MaxStrLength = sepStr2[i].Length;
                }
            }

            if (MaxStrLength == 0)
            {
                return (ValueConverter.CompareIgnoreCase(s1, s2));
            }

            // Padding every digit run to the same width makes a text compare agree with numeric
            // order. With "item9" and "item10", width 2 turns them into "item09" and "item10", so
            // 9 sorts first. "007" and "7" both become "007" and compare equal.
            string news1 = "";
            int l, j;
            for (i = 0; i < numeric1.Count; i++)
            {
                if (numeric1[i])
                {
                    // The original length is saved before padding because sepStr1[i] grows inside
                    // the loop and must not change the pad count.
                    l = sepStr1[i].Length;
                    for (j = 0; j < MaxStrLength - l; j++)
                    {
                        sepStr1[i] = "0" + sepStr1[i];
                    }
                }
                news1 += sepStr1[i];
            }

            string news2 = "";
            for (i = 0; i < numeric2.Count; i++)
            {
                if (numeric2[i])
                {
                    l = sepStr2[i].Length;
                    for (j = 0; j < MaxStrLength - l; j++)
                    {
                        sepStr2[i] = "0" + sepStr2[i];
                    }
                }
                news2 += sepStr2[i];
            }

            return (ValueConverter.CompareIgnoreCase(news1, news2));
        }
	}

}
