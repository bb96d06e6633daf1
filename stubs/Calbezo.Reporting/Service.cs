// Stand-in for the maker's reporting library (Calbezo.Reporting.Service), written from its callers:
// Program.Run loads the language file of the user's culture, about a hundred forms pass themselves
// to SetFormLanguage after InitializeComponent, Translator.Translate falls back to ST, and the
// diagram asks for the state of the Ctrl and Shift keys.
//
// A language file is a UTF-8 text file named after the culture ("de-DE.txt", else "de.txt") in the
// folder "Languages" beside the program. Each line holds an English text, a tab and its
// translation; a line "[FormName]" starts texts that apply to that form only. Without a file for
// the culture every text stays as written.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Calbezo.Reporting
{
    public static class Service
    {
        private static readonly Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();

        private static CultureInfo languageCulture;

        public static void LoadLanguageFile(CultureInfo culture)
        {
            sections.Clear();
            languageCulture = null;
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages");
            for (CultureInfo c = culture; c != null && c.Name.Length > 0; c = c.Parent)
            {
                string file = Path.Combine(folder, c.Name + ".txt");
                if (File.Exists(file))
                {
                    Read(file);
                    languageCulture = c;
                    return;
                }
            }
        }

        private static void Read(string file)
        {
            Dictionary<string, string> section = Section("");
            foreach (string line in File.ReadAllLines(file, System.Text.Encoding.UTF8))
            {
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    section = Section(line.Substring(1, line.Length - 2));
                    continue;
                }
                int tab = line.IndexOf('\t');
                if (tab > 0)
                {
                    section[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
                }
            }
        }

        private static string Unescape(string text)
        {
            return text.Replace("\\n", "\n").Replace("\\t", "\t");
        }

        private static Dictionary<string, string> Section(string name)
        {
            Dictionary<string, string> section;
            if (!sections.TryGetValue(name, out section))
            {
                section = new Dictionary<string, string>();
                sections[name] = section;
            }
            return section;
        }

        /// <summary>Translates one text; a text with no translation is returned unchanged.</summary>
        public static string ST(string text)
        {
            return Lookup("", text);
        }

        private static string Lookup(string sectionName, string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }
            Dictionary<string, string> section;
            string translation;
            if (sectionName.Length > 0 && sections.TryGetValue(sectionName, out section) && section.TryGetValue(text, out translation))
            {
                return translation;
            }
            if (sections.TryGetValue("", out section) && section.TryGetValue(text, out translation))
            {
                return translation;
            }
            return text;
        }

        /// <summary>
        /// Translates the caption of a form and, with bWithControls, the texts of its controls,
        /// menus, tool strips, list view columns and grid columns. The first switch is taken as
        /// given by the callers and changes nothing here. With lookForParentMethodName the
        /// form-specific texts are those of the class whose method made the call, else those of
        /// the form's own class.
        /// </summary>
        public static void SetFormLanguage(Form form, bool flag = false, bool IsTranslate = true, bool bWithControls = true, bool setCurrentCulture = true, bool lookForParentMethodName = true)
        {
            if (form == null || sections.Count == 0)
            {
                return;
            }
            if (setCurrentCulture && languageCulture != null)
            {
                Thread.CurrentThread.CurrentUICulture = languageCulture;
            }
            if (!IsTranslate)
            {
                return;
            }
            string sectionName = form.GetType().Name;
            if (lookForParentMethodName)
            {
                StackFrame frame = new StackFrame(1);
                if (frame.GetMethod() != null && frame.GetMethod().DeclaringType != null)
                {
                    sectionName = frame.GetMethod().DeclaringType.Name;
                }
            }
            form.Text = Lookup(sectionName, form.Text);
            if (bWithControls)
            {
                TranslateControls(sectionName, form.Controls);
                if (form.MainMenuStrip != null && !form.Controls.Contains(form.MainMenuStrip))
                {
                    TranslateControl(sectionName, form.MainMenuStrip);
                }
            }
        }

        private static void TranslateControls(string sectionName, Control.ControlCollection controls)
        {
            foreach (Control control in controls)
            {
                TranslateControl(sectionName, control);
            }
        }

        private static void TranslateControl(string sectionName, Control control)
        {
            // Text boxes, combo boxes and the like hold data, not captions.
            if (!(control is TextBoxBase) && !(control is ListControl) && !(control is NumericUpDown) && !(control is DateTimePicker))
            {
                control.Text = Lookup(sectionName, control.Text);
            }
            if (control.ContextMenuStrip != null)
            {
                TranslateItems(sectionName, control.ContextMenuStrip.Items);
            }
            if (control is ToolStrip)
            {
                TranslateItems(sectionName, ((ToolStrip)control).Items);
            }
            else if (control is ListView)
            {
                foreach (ColumnHeader column in ((ListView)control).Columns)
                {
                    column.Text = Lookup(sectionName, column.Text);
                }
            }
            else if (control is DataGridView)
            {
                foreach (DataGridViewColumn column in ((DataGridView)control).Columns)
                {
                    column.HeaderText = Lookup(sectionName, column.HeaderText);
                }
            }
            TranslateControls(sectionName, control.Controls);
        }

        private static void TranslateItems(string sectionName, ToolStripItemCollection items)
        {
            foreach (ToolStripItem item in items)
            {
                item.Text = Lookup(sectionName, item.Text);
                item.ToolTipText = Lookup(sectionName, item.ToolTipText);
                if (item is ToolStripDropDownItem)
                {
                    TranslateItems(sectionName, ((ToolStripDropDownItem)item).DropDownItems);
                }
            }
        }

        public static bool IsCtrlKeyDown()
        {
            return (Control.ModifierKeys & Keys.Control) == Keys.Control;
        }

        public static bool IsShiftKeyDown()
        {
            return (Control.ModifierKeys & Keys.Shift) == Keys.Shift;
        }
    }
}
