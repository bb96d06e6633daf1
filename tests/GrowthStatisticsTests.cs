using Xunit;

public class GrowthStatisticsTests
{
	// The growth analysis's confidence bounds read the chi-square point whose upper tail is a.
	[Theory]
	[InlineData(2, 0.05, 5.99146)]
	[InlineData(1, 0.05, 3.84146)]
	[InlineData(10, 0.95, 3.94030)]
	[InlineData(30, 0.01, 50.89218)]
	public void Inverse_chi_square_gives_the_tabulated_points(int degreesOfFreedom, double upperTail, double expected)
	{
		Assert.Equal(expected, ChiSquared.chdtri(degreesOfFreedom, upperTail), 3);
	}
}
