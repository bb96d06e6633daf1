using System;
using System.Collections.Generic;
using ReliabilityWorkbench;

/// <summary>
/// Finds the licence the program runs under. The licence settings come from the user settings
/// once this version has saved them, else (or when the administrator has disabled user settings)
/// from the administrator's defaults in Properties.Settings. The licence itself is asked of the
/// hardware key or of the licence client (this machine's trusted storage, or a licence server).
/// With no licence found the program runs as the demonstration version.
/// </summary>
internal class LicenseManager
{
	private static LicenseSettings currentLicense;

	private static ActivationContext activeLicenseClient;

	private static bool licenseChecked;

	private static bool licenseFound;

	private static bool[] licensedModules;

	/// <summary>
	/// The settings in force. Edits take effect at the next start; they are saved with the user
	/// settings on exit (StartupSettings.SaveSettings).
	/// </summary>
	public static LicenseSettings CurrentLicense
	{
		get
		{
			if (LicenseManager.currentLicense == null)
			{
				LicenseManager.currentLicense = LicenseManager.ReadSettings();
			}
			return LicenseManager.currentLicense;
		}
	}

	/// <summary>
	/// The licence client session opened at start-up, or null when the licence type uses none.
	/// </summary>
	public static ActivationContext ActiveLicenseClient
	{
		get
		{
			LicenseManager.FindLicense();
			return LicenseManager.activeLicenseClient;
		}
	}

	/// <summary>
	/// The licence server as host, or host:port when the default port is not used; "" without a
	/// host.
	/// </summary>
	public static string LicenseServerSpec
	{
		get
		{
			LicenseSettings settings = LicenseManager.CurrentLicense;
			if (settings.serverHostNameOrIPAddress.Length == 0)
			{
				return "";
			}
			if (settings.useDefaultPortNumber || settings.serverPortNumber.Length == 0)
			{
				return settings.serverHostNameOrIPAddress;
			}
			return settings.serverHostNameOrIPAddress + ":" + settings.serverPortNumber;
		}
	}

	public static bool IsUserSettingsDisabled()
	{
		return ReliabilityWorkbench.Properties.Settings.Default.LicenseDisableUserSettings;
	}

	public static bool IsDemoVersion()
	{
		LicenseManager.FindLicense();
		return !LicenseManager.licenseFound;
	}

	public static bool AreAllModulesLicensed(ModuleLicense.ModuleKind module)
	{
		LicenseManager.FindLicense();
		return (int)module >= 0 && (int)module < LicenseManager.licensedModules.Length && LicenseManager.licensedModules[(int)module];
	}

	/// <summary>
	/// True while the program holds a licence from a licence server.
	/// </summary>
	public static bool IsNetworkLicenseValid()
	{
		LicenseManager.FindLicense();
		return LicenseManager.licenseFound && (LicenseManager.CurrentLicense.type == LicenseSettings.LicenseType.SERVER || LicenseManager.CurrentLicense.type == LicenseSettings.LicenseType.SERVER_NOSERVICE);
	}

	/// <summary>
	/// Logs in to one feature of the hardware key.
	/// </summary>
	public static Aladdin.HASP.HaspStatus CheckHaspFeature(LicenseManager.HaspFeature feature)
	{
		Aladdin.HASP.Hasp key = new Aladdin.HASP.Hasp((int)feature);
		return key.Login();
	}

	private static LicenseSettings ReadSettings()
	{
		LicenseSettings settings = new LicenseSettings();
		ApplicationSettings userSettings = StartupSettings.Settings;
		if (userSettings != null && userSettings.licenseIgnoreLegacy && !LicenseManager.IsUserSettingsDisabled())
		{
			settings.type = userSettings.licenseType;
			settings.serverHostNameOrIPAddress = userSettings.licenseServerHostNameOrIPAddress;
			settings.serverPortNumber = userSettings.licenseServerPortNumber;
			settings.useDefaultPortNumber = userSettings.licenseUseDefaultPortNumber;
			settings.disableAutoCheckout = userSettings.licenseDisableAutoCheckout;
		}
		else
		{
			ReliabilityWorkbench.Properties.Settings defaults = ReliabilityWorkbench.Properties.Settings.Default;
			// An unknown type name leaves the demonstration type.
			for (int i = 0; i < LicenseSettings.GetNoLicenseTypes(); i++)
			{
				if (string.Compare(defaults.LicenseType, LicenseSettings.GetLicenseTypeText((LicenseSettings.LicenseType)i, true), StringComparison.OrdinalIgnoreCase) == 0)
				{
					settings.type = (LicenseSettings.LicenseType)i;
				}
			}
			settings.serverHostNameOrIPAddress = defaults.LicenseServerHostNameOrIPAddress;
			settings.serverPortNumber = defaults.LicenseServerPortNumber;
			settings.useDefaultPortNumber = defaults.LicenseUseDefaultPortNumber;
			settings.disableAutoCheckout = defaults.LicenseDisableAutoCheckout;
		}
		return settings;
	}

	/// <summary>
	/// Runs once. Each module is licensed by its own feature, "RWB_" and the module code; with
	/// automatic check-out disabled only features already held count.
	/// </summary>
	private static void FindLicense()
	{
		if (LicenseManager.licenseChecked)
		{
			return;
		}
		LicenseManager.licenseChecked = true;
		int moduleCount = Enum.GetValues(typeof(ModuleLicense.ModuleKind)).Length;
		LicenseManager.licensedModules = new bool[moduleCount];
		LicenseSettings settings = LicenseManager.CurrentLicense;
		if (settings.type == LicenseSettings.LicenseType.HARDWARE)
		{
			if (LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.HardwareKeyRoot) == Aladdin.HASP.HaspStatus.StatusOk)
			{
				LicenseManager.licenseFound = true;
				for (int i = 0; i < moduleCount; i++)
				{
					LicenseManager.licensedModules[i] = true;
				}
			}
		}
		else if (settings.type == LicenseSettings.LicenseType.STANDALONE || settings.type == LicenseSettings.LicenseType.SERVER || settings.type == LicenseSettings.LicenseType.SERVER_NOSERVICE)
		{
			ActivationContext.ZSDITEX(settings.type == LicenseSettings.LicenseType.SERVER_NOSERVICE ? 1 : 0);
			ActivationContext client = new ActivationContext();
			client.SetSilent(true);
			List<LicenseFeatureCatalog.FeatureEntry> entries = new List<LicenseFeatureCatalog.FeatureEntry>();
			List<string> codes = new List<string>();
			for (int i = 0; i < moduleCount; i++)
			{
				string code = "RWB_" + ModuleLicense.GetModuleCode((ModuleLicense.ModuleKind)i);
				entries.Add(new LicenseFeatureCatalog.FeatureEntry(ModuleLicense.GetModuleCode((ModuleLicense.ModuleKind)i), code, StartupSettings.GetFormatVersion()));
				codes.Add(code);
			}
			string location = LicenseManager.LicenseServerSpec;
			if (settings.type == LicenseSettings.LicenseType.STANDALONE)
			{
				location = "";
			}
			if (client.Connect(location, StartupSettings.GetFormatVersion(), IntPtr.Zero, entries))
			{
				if (!settings.disableAutoCheckout)
				{
					client.CheckoutFeatures(codes);
				}
				client.RefreshStatus();
				for (int i = 0; i < moduleCount; i++)
				{
					if (client.GetFeatureState(codes[i]) == ActivationContext.FeatureStatus.State.Available)
					{
						LicenseManager.licensedModules[i] = true;
						LicenseManager.licenseFound = true;
					}
				}
			}
			LicenseManager.activeLicenseClient = client;
		}
	}

	/// <summary>
	/// The features of the hardware key, numbered as on the key.
	/// </summary>
	public enum HaspFeature
	{
		HardwareKeyRoot,
		SpareFeatureSlot,
		RbdFull,
		FaultTreeFull,
		FmecaFull,
		ReliabilityGrowthModule,
		AllocationModule,
		EnterpriseModule,
		Prediction217Plus,
		FidesPrediction,
		GjbPrediction,
		Mil217Prediction,
		MechanicalPrediction,
		Sn29500Prediction,
		TelcordiaPrediction,
		Rdf2000Prediction
	}
}
