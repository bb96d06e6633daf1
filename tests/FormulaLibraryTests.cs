/*
 * Passes formula code 9999 with empty parameter arrays and checks four results: calculation
 * returns 0, the rate stays 7.5, the extra output is set to 0.0, and validating the same code
 * returns 1.
 */
using Xunit;

public class FormulaLibraryTests
{
	[Fact]
	public void An_unknown_formula_code_fails_and_leaves_the_rate_untouched()
	{
		double rate = 7.5, extra = 3.0;
		double[] factors = new double[10];
		string message = "";
		int result = FormulaLibrary.CalculateByCode(1, 9999, 0, new int[0], new Reading[0], 0, new int[0], new Reading[0], 0, new int[0], ref rate, factors, ref extra);
		Assert.Equal(0, result);
		Assert.Equal(7.5, rate);
		Assert.Equal(0.0, extra);
		Assert.Equal(1, FormulaLibrary.ValidateParameters(1, 9999, 0, new int[0], new Reading[0], 0, new int[0], new Reading[0], ref message));
	}
}
