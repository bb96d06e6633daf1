/// <summary>
/// Plain holder of a parent index, a rank and a weight.
/// </summary>
internal class Placement
{
  public int ParentIndex;
  public int Rank;
  public int Weight;
}
