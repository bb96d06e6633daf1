/// <summary>
/// Holds a label, number, amount and active flag, which start empty, zero and false; CopyFrom
/// copies all four.
/// </summary>
internal class PropertyValue
{
	public string Label;
	public int Number;
	public double Amount;
	public bool IsActive;

	public PropertyValue()
	{
		this.Label = "";
		this.Number = 0;
		this.Amount = 0;
		this.IsActive = false;
	}

	public void CopyFrom(PropertyValue other)
	{
		this.Label = other.Label;
		this.Number = other.Number;
		this.Amount = other.Amount;
		this.IsActive = other.IsActive;
	}
}
