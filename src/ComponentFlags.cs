/*
 * Filled by ComputeComponentFlags: whether any Weibull fit failed or succeeded.
 */
using System.Windows.Forms;

using ProjectLibrary;

internal class ComponentFlags
{
	public bool HasFailures;
	public bool HasSuccesses;
}
