/// <summary>
/// A plain container of 25 independent public boolean fields, Flag0 to Flag24, all false after
/// construction. It has no methods, so any meaning or link between flags comes from the code that
/// reads and writes them.
/// </summary>
internal class FlagSet2
{
    public bool Flag0;
    public bool Flag1;
    public bool Flag2;
    public bool Flag3;
    public bool Flag4;
    public bool Flag5;
    public bool Flag6;
    public bool Flag7;
    public bool Flag8;
    public bool Flag9;
    public bool Flag10;
    public bool Flag11;
    public bool Flag12;
    public bool Flag13;
    public bool Flag14;
    public bool Flag15;
    public bool Flag16;
    public bool Flag17;
    public bool Flag18;
    public bool Flag19;
    public bool Flag20;
    public bool Flag21;
    public bool Flag22;
    public bool Flag23;
    public bool Flag24;
}
