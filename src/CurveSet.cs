/*
 * Groups parallel per-point series with a PointCount; only Codes is created, and the arrays start
 * null.
 */
using System;

internal class CurveSet
{
	public CurveSet()
	{
		this.Codes = new CodeList();
	}

	public int PointCount;

	public double[] Time;

	public double[] Temperature;

	public double[] Voltage;

	public double[] Current;

	public double[] Load;

	public double[] Efficiency;

	public int[] Flags;

	public CodeList Codes;
}
