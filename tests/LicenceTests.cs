using System;
using Xunit;

public class LicenceTests
{
	// With no key and no licence server the program runs as the demonstration version, in which every module can be chosen.
	[Fact]
	public void Unlicensed_runs_in_demonstration_mode_with_every_module_selectable()
	{
		ModuleLicense.Initialize();
		Assert.True(LicenseManager.IsDemoVersion());
		foreach (ModuleLicense.ModuleKind module in Enum.GetValues(typeof(ModuleLicense.ModuleKind)))
		{
			Assert.False(LicenseManager.AreAllModulesLicensed(module));
			ModuleLicense.SetActiveModule(module, true);
			Assert.Equal(module, ModuleLicense.GetActiveModule());
		}
		ModuleLicense.SetActiveModule(ModuleLicense.ModuleKind.Prediction, false);
	}

	[Fact]
	public void Without_a_hardware_key_no_feature_is_licensed()
	{
		Assert.NotEqual(Aladdin.HASP.HaspStatus.StatusOk, LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.HardwareKeyRoot));
	}
}
