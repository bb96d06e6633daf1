/*
 * Checks the non-restricted equal allocation. The project gets a reliability target with
 * failure-rate output and three blocks, one of them fixed at its own rate. After solving, the test
 * reads the system rate and, for each block, its rate, the inverse of that rate and its
 * reliability over the mission time.
 */
using System;
using Xunit;

public class AllocationTests
{
	// Target R = 0.9 over 100 h: system rate -ln(0.9)/100 = 0.00105361 (6 significant digits). A fixed block takes 0.0001;
	// the equal method splits the rest between the two free blocks.
	[Fact]
	public void Equal_allocation_splits_the_system_rate_left_after_fixed_blocks()
	{
		FaultTreeModel model = Workbench.NewProject();
		model.ReliabilityMeasure = AnalysisHelpers2.ReliabilityMeasure.Reliability;
		model.MttfOrFailureRate = AnalysisHelpers2.MttfOrFailureRate.FailureRate;
		model.AllocationMethod = AnalysisHelpers2.AllocationMethod.NonRestrictedEqual;
		model.SyncScaleX = 0.9;
		model.SyncScaleW = 100.0;
		EventParameters motor = model.GetAllocationBlock(model.AddAllocationBlock("Motor"));
		EventParameters pump = model.GetAllocationBlock(model.AddAllocationBlock("Pump"));
		EventParameters valve = model.GetAllocationBlock(model.AddAllocationBlock("Valve"));
		valve.IsFixed = true;
		valve.Minimum = 0.0001;
		ModelSolver.Solve(model);
		// (0.00105361 - 0.0001) / 2 = 0.000476805 per hour for each free block.
		double share = (0.00105361 - 0.0001) / 2;
		Assert.Equal(0.00105361, model.SyncScaleY, 12);
		Assert.Equal(share, motor.Minimum, 12);
		Assert.Equal(share, pump.Minimum, 12);
		// Maximum holds the inverse of the rate, here about 2097 h.
		Assert.Equal(1 / share, pump.Maximum, 6);
		// Shift holds the block's reliability over 100 h, exp(-0.0476805), about 0.9534.
		Assert.Equal(Math.Exp(-share * 100.0), pump.Shift, 12);
		Assert.Equal(0.0001, valve.Minimum, 9);
		Assert.Equal(10000.0, valve.Maximum, 6);
	}
}
