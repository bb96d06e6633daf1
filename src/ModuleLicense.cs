/*
 * Keeps static, process-wide module state: which module is active, which view each module shows,
 * and a set of license levels. Initialize must run first. Before it runs, moduleCount is 0, so the
 * view getters return Grid and the setters do nothing. SetActiveModule switches modules only in
 * the demo version or when LicenseManager reports the module as licensed. The view setters refuse
 * the Tasks view for Prediction unless GetLicenseLevel10 is past NotActivated or the demo version
 * is running. The name and code methods map enum values to display text.
 */
using System;

internal partial class ModuleLicense
{
	/// <summary>
	/// moduleCount is the number of ModuleKind values, currently 10. Every module starts with a
	/// default view, and the active module starts as Prediction.
	/// </summary>
	public static void Initialize()
	{
		ModuleLicense.moduleCount = Enum.GetValues(typeof(ModuleLicense.ModuleKind)).Length;
		ModuleLicense.activeModule = ModuleLicense.ModuleKind.Prediction;
		// These ten fixed assignments need ModuleKind to have at least ten values. Any further
		// value would start with ViewKind 0, which is Diagram. Prediction gets Grid, FMECA gets
		// Failure_Modes, the next four get Diagram, Weibull and Reliability_Growth get
		// Plot_and_Grid, and the last two get Grid.
		ModuleLicense.views = new ModuleLicense.ViewKind[ModuleLicense.moduleCount];
		ModuleLicense.views[0] = ModuleLicense.ViewKind.Grid;
		ModuleLicense.views[1] = ModuleLicense.ViewKind.Failure_Modes;
		ModuleLicense.views[2] = ModuleLicense.ViewKind.Diagram;
		ModuleLicense.views[3] = ModuleLicense.ViewKind.Diagram;
		ModuleLicense.views[4] = ModuleLicense.ViewKind.Diagram;
		ModuleLicense.views[5] = ModuleLicense.ViewKind.Diagram;
		ModuleLicense.views[6] = ModuleLicense.ViewKind.Plot_and_Grid;
		ModuleLicense.views[7] = ModuleLicense.ViewKind.Plot_and_Grid;
		ModuleLicense.views[8] = ModuleLicense.ViewKind.Grid;
		ModuleLicense.views[9] = ModuleLicense.ViewKind.Grid;
		// Every module license starts as NotActivated.
		ModuleLicense.moduleLicenses = new ModuleLicense.LicenseLevel[ModuleLicense.moduleCount];
		for (int i = 0; i < ModuleLicense.moduleCount; i++)
		{
			ModuleLicense.moduleLicenses[i] = ModuleLicense.LicenseLevel.NotActivated;
		}
	}

	public static int GetModuleCount()
	{
		return ModuleLicense.moduleCount;
	}

	public static ModuleLicense.ModuleKind GetActiveModule()
	{
		return ModuleLicense.activeModule;
	}

	/// <summary>
	/// Only module values below moduleCount are considered. The demo version switches freely;
	/// otherwise AreAllModulesLicensed must approve. On refusal the active module stays the same,
	/// and showMessage decides whether the user sees "&lt;name&gt; module not licensed".
	/// </summary>
	public static void SetActiveModule(ModuleLicense.ModuleKind module, bool showMessage)
	{
		if ((int)module < ModuleLicense.moduleCount)
		{
			if (LicenseManager.IsDemoVersion())
			{
				ModuleLicense.activeModule = module;
			}
			else if (LicenseManager.AreAllModulesLicensed(module))
			{
				ModuleLicense.activeModule = module;
			}
			else if (showMessage)
			{
				string text = ModuleLicense.GetModuleName(module);
				MessageHelper.ShowMessage(text + " " + Translator.Translate("module not licensed"));
			}
		}
	}

	/// <summary>
	/// Returns the translated display name, or an untranslated "" for a value outside the ten known
	/// modules.
	/// </summary>
	public static string GetModuleName(ModuleLicense.ModuleKind module)
	{
		string result;
		if (module == ModuleLicense.ModuleKind.Prediction)
		{
			result = Translator.Translate("Prediction");
		}
		else if (module == ModuleLicense.ModuleKind.FMECA)
		{
			result = Translator.Translate("FMECA");
		}
		else if (module == ModuleLicense.ModuleKind.RBD)
		{
			result = Translator.Translate("RBD");
		}
		else if (module == ModuleLicense.ModuleKind.Fault_Tree)
		{
			result = Translator.Translate("Fault tree");
		}
		else if (module == ModuleLicense.ModuleKind.Event_Tree)
		{
			result = Translator.Translate("Event tree");
		}
		else if (module == ModuleLicense.ModuleKind.Markov)
		{
			result = Translator.Translate("Markov");
		}
		else if (module == ModuleLicense.ModuleKind.Weibull)
		{
			result = Translator.Translate("Weibull");
		}
		else if (module == ModuleLicense.ModuleKind.Reliability_Growth)
		{
			result = Translator.Translate("Reliability Growth");
		}
		else if (module == ModuleLicense.ModuleKind.Reliability_Allocation)
		{
			result = Translator.Translate("Reliability Allocation");
		}
		else
		{
			if (module != ModuleLicense.ModuleKind.Safety_Assessment)
			{
				return "";
			}
			result = Translator.Translate("Safety Assessment");
		}
		return result;
	}

	/// <summary>
	/// Returns a fixed short code that is not translated; Fault_Tree gives "FT". An unknown value
	/// gives "".
	/// </summary>
	public static string GetModuleCode(ModuleLicense.ModuleKind module)
	{
		string result;
		if (module == ModuleLicense.ModuleKind.Prediction)
		{
			result = "PD";
		}
		else if (module == ModuleLicense.ModuleKind.FMECA)
		{
			result = "FM";
		}
		else if (module == ModuleLicense.ModuleKind.RBD)
		{
			result = "RBD";
		}
		else if (module == ModuleLicense.ModuleKind.Fault_Tree)
		{
			result = "FT";
		}
		else if (module == ModuleLicense.ModuleKind.Event_Tree)
		{
			result = "ET";
		}
		else if (module == ModuleLicense.ModuleKind.Markov)
		{
			result = "MKV";
		}
		else if (module == ModuleLicense.ModuleKind.Weibull)
		{
			result = "WBL";
		}
		else if (module == ModuleLicense.ModuleKind.Reliability_Growth)
		{
			result = "GRW";
		}
		else if (module == ModuleLicense.ModuleKind.Reliability_Allocation)
		{
			result = "ALL";
		}
		else
		{
			if (module != ModuleLicense.ModuleKind.Safety_Assessment)
			{
				return "";
			}
			result = "SSA";
		}
		return result;
	}

	/// <summary>
	/// Only one case is blocked: the active module is Prediction, the requested view is Tasks,
	/// GetLicenseLevel10 is NotActivated, and this is not the demo version. For example, Prediction
	/// plus Tasks with level Basic is stored, while the same request with NotActivated outside demo
	/// is ignored. The view is also stored only when the active module lies from 0 to
	/// moduleCount-1.
	/// </summary>
	public static void SetActiveView(ModuleLicense.ViewKind view)
	{
		if (ModuleLicense.activeModule != ModuleLicense.ModuleKind.Prediction || view != ModuleLicense.ViewKind.Tasks || ModuleLicense.GetLicenseLevel10() != ModuleLicense.LicenseLevel.NotActivated || LicenseManager.IsDemoVersion())
		{
			if (ModuleLicense.activeModule >= ModuleLicense.ModuleKind.Prediction && (int)ModuleLicense.activeModule < ModuleLicense.moduleCount)
			{
				ModuleLicense.views[(int)ModuleLicense.activeModule] = view;
			}
		}
	}

	/// <summary>
	/// Applies the same Tasks rule and range check as SetActiveView, but to the given module
	/// instead of the active one.
	/// </summary>
	public static void SetViewFor(ModuleLicense.ModuleKind module, ModuleLicense.ViewKind view)
	{
		if (module != ModuleLicense.ModuleKind.Prediction || view != ModuleLicense.ViewKind.Tasks || ModuleLicense.GetLicenseLevel10() != ModuleLicense.LicenseLevel.NotActivated || LicenseManager.IsDemoVersion())
		{
			if (module >= ModuleLicense.ModuleKind.Prediction && (int)module < ModuleLicense.moduleCount)
			{
				ModuleLicense.views[(int)module] = view;
			}
		}
	}

	/// <summary>
	/// Falls back to Grid when the active module is outside 0 to moduleCount-1, including before
	/// Initialize runs.
	/// </summary>
	public static ModuleLicense.ViewKind GetActiveView()
	{
		ModuleLicense.ViewKind result;
		if (ModuleLicense.activeModule >= ModuleLicense.ModuleKind.Prediction && (int)ModuleLicense.activeModule < ModuleLicense.moduleCount)
		{
			result = ModuleLicense.views[(int)ModuleLicense.activeModule];
		}
		else
		{
			result = ModuleLicense.ViewKind.Grid;
		}
		return result;
	}

	public static ModuleLicense.ViewKind GetViewFor(ModuleLicense.ModuleKind module)
	{
		ModuleLicense.ViewKind result;
		if (module >= ModuleLicense.ModuleKind.Prediction && (int)module < ModuleLicense.moduleCount)
		{
			result = ModuleLicense.views[(int)module];
		}
		else
		{
			result = ModuleLicense.ViewKind.Grid;
		}
		return result;
	}

	/// <summary>
	/// Each license-level getter returns its field unchanged. A field that has not been assigned
	/// holds 0, which is NotActivated.
	/// </summary>
	public static ModuleLicense.LicenseLevel GetLicenseLevel11()
	{
		return ModuleLicense.licenseLevel11;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel12()
	{
		return ModuleLicense.licenseLevel12;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel13()
	{
		return ModuleLicense.licenseLevel13;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel14()
	{
		return ModuleLicense.licenseLevel14;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel15()
	{
		return ModuleLicense.licenseLevel15;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel16()
	{
		return ModuleLicense.licenseLevel16;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel1()
	{
		return ModuleLicense.licenseLevel1;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel2()
	{
		return ModuleLicense.licenseLevel2;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel3()
	{
		return ModuleLicense.licenseLevel3;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel4()
	{
		return ModuleLicense.licenseLevel4;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel5()
	{
		return ModuleLicense.licenseLevel5;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel6()
	{
		return ModuleLicense.licenseLevel6;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel7()
	{
		return ModuleLicense.licenseLevel7;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel8()
	{
		return ModuleLicense.licenseLevel8;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel9()
	{
		return ModuleLicense.licenseLevel9;
	}

	public static ModuleLicense.LicenseLevel GetLicenseLevel10()
	{
		return ModuleLicense.licenseLevel10;
	}

	/// <summary>
	/// Counts the ViewKind values; with the ten values declared below, this is 10.
	/// </summary>
	public static int GetViewKindCount()
	{
		return Enum.GetValues(typeof(ModuleLicense.ViewKind)).Length;
	}

	/// <summary>
	/// Returns the translated view name, or "" for a value outside the ten known views.
	/// </summary>
	public static string GetViewKindName(ModuleLicense.ViewKind view)
	{
		string result;
		if (view == ModuleLicense.ViewKind.Diagram)
		{
			result = Translator.Translate("Diagram");
		}
		else if (view == ModuleLicense.ViewKind.Grid)
		{
			result = Translator.Translate("Grid");
		}
		else if (view == ModuleLicense.ViewKind.Libraries)
		{
			result = Translator.Translate("Libraries");
		}
		else if (view == ModuleLicense.ViewKind.Plot)
		{
			result = Translator.Translate("Plot");
		}
		else if (view == ModuleLicense.ViewKind.Diagram_and_Grid)
		{
			result = Translator.Translate("Diagram and Grid");
		}
		else if (view == ModuleLicense.ViewKind.Plot_and_Grid)
		{
			result = Translator.Translate("Plot and Grid");
		}
		else if (view == ModuleLicense.ViewKind.Tasks)
		{
			result = Translator.Translate("Tasks");
		}
		else if (view == ModuleLicense.ViewKind.Failure_Modes)
		{
			result = Translator.Translate("Failure Modes");
		}
		else if (view == ModuleLicense.ViewKind.Parts_Library)
		{
			result = Translator.Translate("Parts Library");
		}
		else
		{
			if (view != ModuleLicense.ViewKind.Reports)
			{
				return "";
			}
			result = Translator.Translate("Reports");
		}
		return result;
	}

	/// <summary>
	/// Set by Initialize and used as the exclusive upper bound for every module index check.
	/// </summary>
	private static int moduleCount;

	private static ModuleLicense.ModuleKind activeModule;

	/// <summary>
	/// One entry per module, indexed by the ModuleKind value.
	/// </summary>
	private static ModuleLicense.ViewKind[] views;

	private static ModuleLicense.LicenseLevel[] moduleLicenses;

	private static ModuleLicense.LicenseLevel licenseLevel1;

	private static ModuleLicense.LicenseLevel licenseLevel2;

	private static ModuleLicense.LicenseLevel licenseLevel3;

	private static ModuleLicense.LicenseLevel licenseLevel4;

	private static ModuleLicense.LicenseLevel licenseLevel5;

	private static ModuleLicense.LicenseLevel licenseLevel6;

	private static ModuleLicense.LicenseLevel licenseLevel7;

	private static ModuleLicense.LicenseLevel licenseLevel8;

	private static ModuleLicense.LicenseLevel licenseLevel9;

	private static ModuleLicense.LicenseLevel licenseLevel10;

	private static ModuleLicense.LicenseLevel licenseLevel11;

	private static ModuleLicense.LicenseLevel licenseLevel12;

	private static ModuleLicense.LicenseLevel licenseLevel13;

	private static ModuleLicense.LicenseLevel licenseLevel14;

	private static ModuleLicense.LicenseLevel licenseLevel15;

	private static ModuleLicense.LicenseLevel licenseLevel16;

	public enum ModuleKind : int
	{
		Prediction,
		FMECA,
		RBD,
		Fault_Tree,
		Event_Tree,
		Markov,
		Weibull,
		Reliability_Growth,
		Reliability_Allocation,
		Safety_Assessment
	}

	public enum ViewKind : int
	{
		Diagram,
		Grid,
		Plot,
		Libraries,
		Diagram_and_Grid,
		Plot_and_Grid,
		Tasks,
		Failure_Modes,
		Parts_Library,
		Reports
	}

	public enum LicenseLevel
	{
		NotActivated,
		Basic,
		Lite,
		Licensed,
		/// <summary>
		/// None, NotLicensed and Restricted are all equal to NotActivated (0), so comparing against
		/// any of them gives the same result. For this shared value, the name that ToString returns
		/// is not defined by .NET.
		/// </summary>
		None = NotActivated,
		NotLicensed = NotActivated,
		Restricted = NotActivated
	}
}
