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
}
