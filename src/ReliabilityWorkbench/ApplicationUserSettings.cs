/*
 * Keeps one user-scoped, roaming setting named "Settings", holding an ApplicationSettings object,
 * in the .NET ApplicationSettingsBase store, serialized as XML.
 */
using System.Windows.Forms;
using System.Drawing.Text;
using System.Configuration;
using System.Xml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DocumentFormat.OpenXml;


namespace ReliabilityWorkbench
{
    public class ApplicationUserSettings : ApplicationSettingsBase
    {
        public ApplicationUserSettings()
            : base()
        {
            // A fresh instance is stored up front so the property has a value before anything is
            // loaded or saved.
            this["Settings"] = new ApplicationSettings();
        }

        [global::System.Configuration.SettingsSerializeAs(global::System.Configuration.SettingsSerializeAs.Xml)]
        [global::System.Configuration.SettingsManageability(global::System.Configuration.SettingsManageability.Roaming)]
        [global::System.Configuration.UserScopedSettingAttribute()]
        public ApplicationSettings Settings
        {
            get
            {
                // The setter accepts null, so the getter replaces a null with a new instance and
                // never returns null.
                if (this["Settings"] == null)
                {
                    this["Settings"] = new ApplicationSettings();
                }
                return ((ApplicationSettings)(this["Settings"]));
            }
            set
            {
                this["Settings"] = value;
            }
        }

    }
}
