/// <summary>
/// Pairs a text label with integer Start and End values, which the constructor stores as given.
/// </summary>
internal class LabeledRange
{
	public string Label;

	public int End;

	public LabeledRange(string label, int start, int end)
	{
		this.Label = label;
		this.Start = start;
		this.End = end;
	}

	public int Start;
}
