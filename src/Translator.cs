using System;

using Calbezo.Reporting;
using ProjectLibraryLocalization;

class Translator
{
    public static MultipleTranslationsTable Table;
    public static string Language = "";

    /// <summary>
    /// Empty text returns empty without a lookup. Without a loaded table, lookup goes to
    /// Service.ST. Otherwise the table is used with the current language.
    /// </summary>
    public static string Translate(string text, params object[] args)
    {
        if (text.Length == 0)
            return "";

        if (Table == null)
            return Service.ST(text);

        return Table.ST(Language, text);
    }

    /// <summary>
    /// Loads the table only once. If the load fails, the table is cleared, so later
    /// calls try the load again and Translate uses Service.ST.
    /// </summary>
    public static bool LoadTable()
    {
        if (Table == null)
        {
            Table = new MultipleTranslationsTable();
            bool loaded;

            try
            {
                Table.Load(AppDomain.CurrentDomain.BaseDirectory, "language_rwb");
                loaded = true;
            }
            catch (Exception)
            {
                Table = null;
                loaded = false;
            }

            return loaded;
        }

        return true;
    }

    public static void SetLanguage(string language)
    {
        Language = language;
    }
}
