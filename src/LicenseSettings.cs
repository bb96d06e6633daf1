using System;
using System.Windows.Forms;

/// <summary>
/// Where the licence comes from: its type and, for a server licence, the server's host and port.
/// The values are kept in the user settings (ApplicationSettings.license*) and, as the
/// administrator's defaults, in Properties.Settings.
/// </summary>
public class LicenseSettings
{
	public LicenseSettings.LicenseType type;

	public string serverHostNameOrIPAddress;

	public string serverPortNumber;

	public bool useDefaultPortNumber;

	public bool disableAutoCheckout;

	public LicenseSettings()
	{
		this.type = LicenseSettings.LicenseType.DEMONSTRATION;
		this.serverHostNameOrIPAddress = "";
		this.serverPortNumber = "";
		this.useDefaultPortNumber = true;
		this.disableAutoCheckout = false;
	}

	public void Set(LicenseSettings source)
	{
		this.type = source.type;
		this.serverHostNameOrIPAddress = source.serverHostNameOrIPAddress;
		this.serverPortNumber = source.serverPortNumber;
		this.useDefaultPortNumber = source.useDefaultPortNumber;
		this.disableAutoCheckout = source.disableAutoCheckout;
	}

	/// <summary>
	/// A server licence with its own port needs a port number from 1 to 65535. A failure is
	/// reported to the user.
	/// </summary>
	public bool Validate()
	{
		if ((this.type == LicenseSettings.LicenseType.SERVER || this.type == LicenseSettings.LicenseType.SERVER_NOSERVICE) && !this.useDefaultPortNumber)
		{
			int port;
			if (!int.TryParse(this.serverPortNumber, out port) || port < 1 || port > 65535)
			{
				MessageHelper.ShowMessage(Translator.Translate("The license server port number must be a whole number from 1 to 65535"), MessageBoxIcon.Exclamation);
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Counted from the enum itself; each value's position is its index in the type list.
	/// </summary>
	public static int GetNoLicenseTypes()
	{
		return Enum.GetValues(typeof(LicenseSettings.LicenseType)).Length;
	}

	/// <summary>
	/// With settingName set, gives the untranslated name the settings file uses (Properties
	/// LicenseType); otherwise the translated text shown to the user.
	/// </summary>
	public static string GetLicenseTypeText(LicenseSettings.LicenseType type, bool settingName)
	{
		if (type == LicenseSettings.LicenseType.DEMONSTRATION) return settingName ? "Demonstration" : Translator.Translate("Demonstration");
		if (type == LicenseSettings.LicenseType.HARDWARE) return settingName ? "Hardware" : Translator.Translate("Hardware key");
		if (type == LicenseSettings.LicenseType.STANDALONE) return settingName ? "Standalone" : Translator.Translate("Standalone");
		if (type == LicenseSettings.LicenseType.SERVER) return settingName ? "Server" : Translator.Translate("Server");
		if (type == LicenseSettings.LicenseType.SERVER_NOSERVICE) return settingName ? "ServerNoService" : Translator.Translate("Server (no service)");
		return "";
	}

	/// <summary>
	/// The values are the positions in the licence type list of LicenseManagerForm, which casts
	/// the list index to this enum.
	/// </summary>
	public enum LicenseType
	{
		DEMONSTRATION,
		HARDWARE,
		STANDALONE,
		SERVER,
		SERVER_NOSERVICE
	}
}
