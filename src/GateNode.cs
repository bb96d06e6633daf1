/*
 * Holds one gate entry: its kind, an index, a Point2D and an ordered private list of GateInput
 * records. The input list is reached only through index-based methods.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;

internal class GateNode
{
	public GateNode(LogicGate.EntryKind kind, int index)
	{
		this.Kind = kind;
		this.Index = index;
		this.Parameters = new Point2D();
	}

	public void CopyFrom(GateNode other)
	{
		this.Kind = other.Kind;
		this.Index = other.Index;
		this.Parameters.CopyFrom(other.Parameters);
		// Inputs are rebuilt rather than matched, so the target ends with exactly the source's
		// inputs in the same order, each in a new GateInput object.
		this.ClearInputs();
		for (int i = 0; i < other.GetInputCount(); i++)
		{
			GateInput source = other.GetInput(i);
			int index = this.AddInput(source.Source, source.Parameters.X, source.Parameters.Y);
			GateInput target = this.GetInput(index);
			target.CopyFrom(source);
		}
		this.IsActive = other.IsActive;
	}

	public void ClearInputs()
	{
		this.inputs.Clear();
	}

	public void RemoveInputAt(int index)
	{
		// Later inputs shift down by one, so positions returned earlier by AddInput then point at
		// different inputs.
		this.inputs.RemoveAt(index);
	}

	public int GetInputCount()
	{
		return this.inputs.Count;
	}

	public int AddInput(int source, double x, double y)
	{
		GateInput value = new GateInput();
		value.Source = source;
		value.Parameters.X = x;
		value.Parameters.Y = y;
		this.inputs.Add(value);
		return this.inputs.Count - 1;
	}

	public GateInput GetInput(int index)
	{
		return (GateInput)this.inputs[index];
	}

	public LogicGate.EntryKind Kind;

	public int Index;

	public Point2D Parameters;

	public bool IsActive;

	private ArrayList inputs = new ArrayList();
}
