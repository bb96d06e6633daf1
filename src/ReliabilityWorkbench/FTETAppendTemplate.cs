/*
 * Loads and saves a list of project definitions, each a name and an enterprise flag, as an XML
 * file through XmlSerializer. Read and Write are static, show progress on the status bar and clear
 * it when they finish. Failures are reported to the user in a message or dialog instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace ReliabilityWorkbench
{
	public class FTETAppendTemplate
	{
		#region Instance Data

		/// <summary>
		/// Marked XmlIgnore, so Write never stores it and a template returned by Read always has it
		/// false.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore()]
		public bool changeMade;
		public System.Collections.Generic.List<FTETAppendProjectDefinition> projects = new System.Collections.Generic.List<FTETAppendProjectDefinition>();

        public FTETAppendTemplate()
        {
        }

		#endregion Instance Data

		#region Static Methods
		/// <summary>
		/// Returns the deserialized template, or null after showing a message when the file does
		/// not exist or cannot be parsed.
		/// </summary>
		public static FTETAppendTemplate Read(string fileName)
		{
			FTETAppendTemplate template = null;
			if (File.Exists(fileName))
			{
                StatusDisplay.SetStatus(Translator.Translate("Reading append template"));
                System.Xml.Serialization.XmlSerializer reader =
					new System.Xml.Serialization.XmlSerializer(typeof(FTETAppendTemplate));
				System.Xml.XmlTextReader reader2 = new System.Xml.XmlTextReader(fileName);
				// A document that contains a DTD is rejected; the resulting exception is handled
				// by the catch below like any other parse error.
				reader2.DtdProcessing = System.Xml.DtdProcessing.Prohibit;

				try
				{
					template = (FTETAppendTemplate)reader.Deserialize(reader2);
					reader2.Close();
					StatusDisplay.SetStatus("");
					return template;
				}
				catch (Exception ex)
				{
					ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error reading template from file") + " " + fileName, ex, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
					StatusDisplay.SetStatus("");
					return null;
				}
			}
			else
			{
				MessageHelper.ShowMessage(Translator.Translate("Template file") + " " + 
                    fileName + " " + Translator.Translate("does not exist"), Translator.Translate("Append Error"));
				return null;
			}
		}

		/// <summary>
		/// Serializes the template as UTF-8 XML, replacing any existing file; returns true on
		/// success and false after showing a dialog if creating or writing the file throws.
		/// </summary>
		public static bool Write(string fileName, FTETAppendTemplate template)
		{
			try
			{
				System.Xml.Serialization.XmlSerializer writer =
					new System.Xml.Serialization.XmlSerializer(typeof(FTETAppendTemplate));
				System.Xml.XmlTextWriter writer2 =
					new System.Xml.XmlTextWriter(fileName, System.Text.Encoding.UTF8);

				if (writer2 != null)
				{
                    StatusDisplay.SetStatus(Translator.Translate("Writing append template"));
                    writer.Serialize(writer2, template);
					writer2.Close();
					StatusDisplay.SetStatus("");
					return true;
				}
			}
			catch (Exception ex)
			{
                ExceptionReporter.ShowExceptionDialog(Translator.Translate("Error writing template to file") + " " + fileName, ex, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                StatusDisplay.SetStatus("");
				return false;
			}

			return false;
		}
		#endregion Static Methods
	}

	public class FTETAppendProjectDefinition
	{
		public string name;
		public bool enterprise;

        public FTETAppendProjectDefinition()
        {
        }
    }
}
