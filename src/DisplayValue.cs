/// <summary>
/// Holds one formatted result: its display text, its numeric value, and whether a value was
/// produced.
/// </summary>
class DisplayValue
{
    public double Value;

    public string Text;

    public bool HasValue;
    public DisplayValue()
    {
        this.Text = "";
    }
}
