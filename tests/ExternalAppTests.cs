using System.Reflection;
using Xunit;

public class ExternalAppTests
{
	// The failure model form's external application button (ExternalAppLauncher.LaunchExternalApp), begun
	// behind its licence check (level 15: the caller's own flag set): the assembly that the setting names (the
	// stand-in of stubs/RWBExternalApp) is loaded, and its answers, given here instead of its dialog, fill the
	// failure model's reference, type and parameters.
	[Fact]
	public void The_external_application_fills_the_failure_model_with_its_answers()
	{
		FaultTreeModel model = Workbench.NewProject();
		RuleGroup group = model.GetFailureModel(model.AddFailureModel("Pump"));
		System.Reflection.FieldInfo level = typeof(ModuleLicense).GetField("licenseLevel15", BindingFlags.NonPublic | BindingFlags.Static);
		level.SetValue(null, ModuleLicense.LicenseLevel.Licensed);
		try
		{
			ReliabilityWorkbench.Properties.Settings.Default["ExternalAppAssembly"] = typeof(ExternalApp.FailureModelData).Assembly.Location;
			ExternalApp.FailureModelData.Answers = new[] { "PUMP-7", "Rate-MTTR", "FailureRate = 0.002\nMttr = 8.0" };
			Assert.True(ExternalAppLauncher.LaunchExternalApp(model, group));
		}
		finally
		{
			level.SetValue(null, ModuleLicense.LicenseLevel.None);
			ExternalApp.FailureModelData.Answers = null;
		}
		Assert.Equal("PUMP-7", group.Category);
		Assert.Equal(ReliabilityModel.ModelType.RateMttr, group.Settings.Kind);
		Assert.Equal(0.002, group.Settings.FailureRate);
		Assert.Equal(8.0, group.Settings.Mttr);
	}
}
