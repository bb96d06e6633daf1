/*
 * Plain holder of a minimum, a maximum and an IsSet flag.
 */
using System.Windows.Forms;
using System.Xml.Serialization;
using ProjectLibrary;
internal class MinMaxRange
{
  public double Minimum;
  public double Maximum;
  public bool IsSet;
}
