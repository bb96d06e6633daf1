/// <summary>
/// Pairs an integer with one of three record kinds; the constructor sets both, but both stay
/// publicly writable.
/// </summary>
internal class KindedValue
{
    public enum RecordKind
    {
        First = 0,
        Second = 1,
        Third = 2
    }

    public int Value;

    public KindedValue.RecordKind Kind;

    public KindedValue(int value, KindedValue.RecordKind kind)
    {
        this.Value = value;
        this.Kind = kind;
    }
}
