using System;

internal class PartInputs
{
	/// <summary>
	/// Every array has a fixed 16 slots. Nothing ties PointCount to that size or checks it against
	/// 16.
	/// </summary>
	public PartInputs()
	{
		this.Time = new double[16];
		this.Temperature = new double[16];
		this.Voltage = new double[16];
		this.Current = new double[16];
		this.Load = new double[16];
		this.Efficiency = new double[16];
		this.Flags = new int[16];
	}

	public int PointCount;

	public double[] Time;

	public double[] Temperature;

	public double[] Voltage;

	public double[] Current;

	public double[] Load;

	public double[] Efficiency;

	public int[] Flags;

	public int ModeCode;

	public int Group;

	public double Tolerance;
}
