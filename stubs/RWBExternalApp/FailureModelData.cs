// Stand-in for RWBExternalApp.dll, the customer's own application that the failure model form's
// external application button launches (ExternalAppLauncher loads the assembly that the setting
// ExternalAppAssembly names and calls the type below), written from that caller. LaunchApp shows a
// small dialog in which the user types the reference, the failure model type (a label of the
// program's model types, such as Rate-MTTR) and lines "parameter id = value" (ids as the program's
// failure model parameters, such as FailureRate or Mttr); the other members hand back what was
// typed. A value is handed on as a whole number when it is one (the launcher takes whole-number
// parameters so), as a real number when it has a point or an exponent, as true/false, else as text.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ExternalApp
{
    public class FailureModelData
    {
        /// <summary>
        /// The answers a caller gives instead of the dialog (reference, model type, parameter lines);
        /// the dialog is shown only while this is null.
        /// </summary>
        public static string[] Answers;

        private string reference = "";
        private string modelType = "";
        private readonly List<string> ids = new List<string>();
        private readonly List<object> values = new List<object>();

        /// <summary>Asks for the failure model; false when the user cancels.</summary>
        public bool LaunchApp(string reference, string rateUnitLabel, string rateModeLabel)
        {
            string[] answers = Answers ?? Ask(reference, rateUnitLabel, rateModeLabel);
            if (answers == null)
            {
                return false;
            }
            this.reference = answers[0];
            modelType = answers[1];
            foreach (string line in answers[2].Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int equals = line.IndexOf('=');
                if (equals > 0)
                {
                    ids.Add(line.Substring(0, equals).Trim());
                    values.Add(Value(line.Substring(equals + 1).Trim()));
                }
            }
            return true;
        }

        public string GetReference() { return reference; }

        public string GetModelType() { return modelType; }

        public int GetNoParameters() { return ids.Count; }

        public string GetParameterId(int index) { return ids[index]; }

        public object GetParameterValue(int index) { return values[index]; }

        /// <summary>No picture of its own: the button keeps the program's.</summary>
        public Bitmap GetBitmap() { return null; }

        /// <summary>No text of its own: the button keeps the program's.</summary>
        public string GetTooltip() { return ""; }

        private static object Value(string text)
        {
            int number;
            double real;
            bool flag;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                return number;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                return real;
            if (bool.TryParse(text, out flag))
                return flag;
            return text;
        }

        private static string[] Ask(string reference, string rateUnitLabel, string rateModeLabel)
        {
            using (Form form = new Form())
            {
                form.Text = "External application";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.ClientSize = new Size(420, 300);
                form.StartPosition = FormStartPosition.CenterParent;
                TextBox referenceBox = Field(form, "Reference", 10, reference);
                TextBox typeBox = Field(form, "Failure model type", 60, "");
                TextBox parameterBox = Field(form, "Parameters, \"id = value\" a line (rates " + rateUnitLabel + ", times in " + rateModeLabel + ")", 110, "");
                parameterBox.Multiline = true;
                parameterBox.AcceptsReturn = true;
                parameterBox.ScrollBars = ScrollBars.Vertical;
                parameterBox.Height = 130;
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 265) };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(335, 265) };
                form.Controls.Add(ok);
                form.Controls.Add(cancel);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                if (form.ShowDialog() != DialogResult.OK)
                {
                    return null;
                }
                return new[] { referenceBox.Text, typeBox.Text, parameterBox.Text };
            }
        }

        private static TextBox Field(Form form, string caption, int top, string text)
        {
            form.Controls.Add(new Label { Text = caption, Location = new Point(10, top), AutoSize = true });
            TextBox box = new TextBox { Text = text, Location = new Point(10, top + 20), Width = 400 };
            form.Controls.Add(box);
            return box;
        }
    }
}
