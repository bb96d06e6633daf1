/*
 * ComputeProbabilityResult's failure probability, hazard rate, and reliability-weighted rate.
 */
using System.Windows.Forms;

using ProjectLibrary;

internal class ProbabilityResult
{
	public double Probability;
	public double FailureRate;
	public double ConditionalRate;
}
