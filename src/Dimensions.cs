/*
 * A plain holder of eleven double values for geometry, with a field-by-field copy. Every field
 * starts at zero because the constructor sets nothing.
 */
using System.Windows.Forms;

internal class Dimensions
{
	public double Width;

	public double Height;

	public double Left;

	public double Top;

	public double Right;

	public double Bottom;

	public double Radius;

	public double Angle;

	public double Offset;

	public double Spacing;

	public double Depth;

	public Dimensions()
	{
	}

	/// <summary>
	/// Copies every field by value, so later changes to source do not reach this object.
	/// </summary>
	public void CopyFrom(Dimensions source)
	{
		Height = source.Height;
		Left = source.Left;
		Radius = source.Radius;
		Angle = source.Angle;
		Width = source.Width;
		Top = source.Top;
		Depth = source.Depth;
		Spacing = source.Spacing;
		Bottom = source.Bottom;
		Right = source.Right;
		Offset = source.Offset;
	}
}
