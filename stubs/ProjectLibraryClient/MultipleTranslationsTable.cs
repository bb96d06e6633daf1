// Stand-in for the maker's translation table of the project library client (ProjectLibraryLocalization),
// written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ProjectLibraryLocalization
{
    /// <summary>
    /// Texts in several languages from one tab-separated UTF-8 file, name.txt: the first line
    /// names the languages of the columns after the first (culture names such as de or fr-FR),
    /// each other line holds a text and its translations.
    /// </summary>
    public class MultipleTranslationsTable
    {
        private readonly List<string> languages = new List<string>();
        private readonly Dictionary<string, string[]> rows = new Dictionary<string, string[]>();

        public void Load(string directory, string name)
        {
            string[] lines = File.ReadAllLines(Path.Combine(directory, name + ".txt"), Encoding.UTF8);
            languages.Clear();
            rows.Clear();
            if (lines.Length == 0)
            {
                return;
            }
            string[] header = lines[0].Split('\t');
            for (int i = 1; i < header.Length; i++)
            {
                languages.Add(header[i].Trim());
            }
            for (int i = 1; i < lines.Length; i++)
            {
                string[] fields = lines[i].Split('\t');
                if (fields[0].Length > 0)
                {
                    rows[fields[0]] = fields;
                }
            }
        }

        /// <summary>The text in the language (its exact culture name, else its neutral one such as
        /// de for de-AT); the text itself where there is no translation.</summary>
        public string ST(string language, string text)
        {
            string[] fields;
            if (!rows.TryGetValue(text, out fields))
            {
                return text;
            }
            int column = languages.FindIndex(name => string.Equals(name, language, StringComparison.OrdinalIgnoreCase));
            if (column < 0 && language.Contains("-"))
            {
                string neutral = language.Substring(0, language.IndexOf('-'));
                column = languages.FindIndex(name => string.Equals(name, neutral, StringComparison.OrdinalIgnoreCase));
            }
            if (column < 0 || column + 1 >= fields.Length || fields[column + 1].Length == 0)
            {
                return text;
            }
            return fields[column + 1];
        }
    }
}
