using Xunit;

public class FmecaTests
{
	// A component failure mode leading to an end effect of severity 8 takes that severity;
	// RPN = severity x occurrence x detection = 8 x 4 x 3, revised 8 x 1 x 3 (revised severity follows severity).
	[Fact]
	public void Recalculation_raises_a_cause_to_its_end_effect_severity_and_computes_the_rpns()
	{
		FaultTreeModel model = Workbench.NewProject();
		int block = model.AddLayer("Pump");
		FmMode effect = model.GetWire(model.AddWire("Loss of cooling"));
		int modeIndex = model.AddWire("Seal leak");
		FmMode mode = model.GetWire(modeIndex);
		effect.ItemIndex = -1;
		effect.Multiplier = 8;
		mode.ItemIndex = block;
		mode.AddItem(0, 1.0);
		mode.Multiplier = 2;
		mode.Quantity = 4;
		mode.Level = 3;
		mode.Step = 1;
		mode.Sequence = 3;
		FmeaFileTransfer.RecalculateAll();
		Assert.Equal(8, mode.Multiplier);
		Assert.Equal(8, mode.Divisor);
		Assert.Equal(96, mode.Batch);
		Assert.Equal(24, mode.Copies);
		Assert.Equal(75.0, mode.RpnReduction, 9);
	}

	// A detectable mode taking all of its component's rate 10, 40% dangerous, with the mode form's
	// coverages 50% safe and 90% dangerous: safe 6 splits 3 detected / 3 undetected, dangerous 4
	// splits 3.6 / 0.4.
	[Fact]
	public void Rates_split_by_the_diagnostic_coverages_the_mode_form_enters()
	{
		FaultTreeModel model = Workbench.NewProject();
		ModelData block = model.GetLayer(model.AddLayer("Sensor"));
		block.IsEnabled = true;
		block.Baseline = 10.0;
		FmMode mode = model.GetWire(model.AddWire("Drift"));
		mode.ItemIndex = 0;
		mode.Maximum = 100.0;
		mode.DangerousPercent = 40.0;
		mode.Channel = FmMode.ChannelKind.Yes;
		mode.SafeCoverage = 50.0;
		mode.DangerousCoverage = 90.0;
		FmeaFileTransfer.RecalculateAll();
		Assert.Equal(3.0, mode.SafeDetectedRate, 9);
		Assert.Equal(3.0, mode.SafeUndetectedRate, 9);
		Assert.Equal(3.6, mode.DangerousDetectedRate, 9);
		Assert.Equal(0.4, mode.DangerousUndetectedRate, 9);
	}
}
