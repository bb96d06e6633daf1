/*
 * Pairs a source index, which starts at -1, with a Point2D; CopyFrom overwrites both in place.
 */
using System.Runtime.CompilerServices;

internal class GateInput
{
	public GateInput()
	{
		this.Source = -1;
		this.Parameters = new Point2D();
	}

	public void CopyFrom(GateInput other)
	{
		this.Source = other.Source;
		this.Parameters.CopyFrom(other.Parameters);
	}

	public int Source;

	public Point2D Parameters;
}
