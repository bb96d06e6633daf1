using Xunit;

public class PredictionTests
{
	// NSWC formula 112 has a fixed base rate of 0.001 failures per 10^6 h, times the part quantity.
	[Fact]
	public void An_nswc_part_gets_its_handbook_rate_times_its_quantity()
	{
		FaultTreeModel model = Workbench.NewProject();
		RbdBlock part = model.GetPdBlock(model.AddPdBlock("Seal"));
		part.Kind = (CodeRegistry.ComponentKind)112;
		part.Entries[0] = new Reading(2, 0.0);
		CodeRegistry.CalculatePredictions();
		Assert.Equal(2 * 0.001e-6, part.Minimum, 15);
	}
}
