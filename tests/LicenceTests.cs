using System;
using System.Collections.Generic;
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
	public void The_licence_stand_ins_refuse()
	{
		Assert.NotEqual(Aladdin.HASP.HaspStatus.StatusOk, LicenseManager.CheckHaspFeature(LicenseManager.HaspFeature.HardwareKeyRoot));
		ActivationContext client = new ActivationContext();
		List<LicenseFeatureCatalog.FeatureEntry> entries = new List<LicenseFeatureCatalog.FeatureEntry> { new LicenseFeatureCatalog.FeatureEntry("FTA", "RWB_FTA", "1") };
		if (client.Connect("localhost", "1", IntPtr.Zero, entries))
		{
			client.CheckoutFeatures(new List<string> { "RWB_FTA" });
			client.RefreshStatus();
		}
		Assert.NotEqual(ActivationContext.FeatureStatus.State.Available, client.GetFeatureState("RWB_FTA"));
	}
}
