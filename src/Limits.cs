/*
 * Holds nine numeric bounds and tuning values plus a lock flag, all zero or false until set. Its
 * copy takes each of these fields from another instance.
 */
using System.Windows.Forms;

internal class Limits
{
	public double Minimum;

	public double Maximum;

	public double Step;

	public double Tolerance;

	public double Weight;

	public double Gain;

	public double Shift;

	public double Smoothing;

	public double Damping;

	public bool IsLocked;

	public Limits()
	{
	}

	public void CopyFrom(Limits source)
	{
		Maximum = source.Maximum;
		Weight = source.Weight;
		Gain = source.Gain;
		Shift = source.Shift;
		Damping = source.Damping;
		Smoothing = source.Smoothing;
		Minimum = source.Minimum;
		Step = source.Step;
		Tolerance = source.Tolerance;
		IsLocked = source.IsLocked;
	}
}
