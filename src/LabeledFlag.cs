/// <summary>
/// Pairs a label, which defaults to empty, with an enabled flag.
/// </summary>
internal class LabeledFlag
{
	public LabeledFlag()
	{
		this.Label = "";
	}

	public string Label;

	public bool IsEnabled;
}
