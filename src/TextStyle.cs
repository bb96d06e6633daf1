/*
 * Holds text placement and font settings as plain fields. CopyFrom overwrites all twelve fields
 * from another instance.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

internal class TextStyle
{
	public void CopyFrom(TextStyle other)
	{
		this.OffsetX = other.OffsetX;
		this.OffsetY = other.OffsetY;
		this.BoxWidth = other.BoxWidth;
		this.BoxHeight = other.BoxHeight;
		this.Index = other.Index;
		this.FontFamily = other.FontFamily;
		this.Alignment = other.Alignment;
		this.Format = other.Format;
		this.FontSize = other.FontSize;
		this.FontStyle = other.FontStyle;
		this.ArgbColor = other.ArgbColor;
		this.IsVisible = other.IsVisible;
	}

	public TextStyle()
	{
		this.FontFamily = "";
		this.OffsetX = 0.0;
		// A new style starts with offsets (0, 10) and a 100 by 120 box.
		this.OffsetY = 10.0;
		this.BoxWidth = 100.0;
		this.BoxHeight = 120.0;
		this.Format = "";
		this.FontSize = 8.25f;
		this.FontStyle = 0;
		// The colour is kept as a packed ARGB integer from Color.ToArgb; Color.FromArgb turns it
		// back into a Color.
		this.ArgbColor = Color.Black.ToArgb();
		this.Index = -1;
		// Alignment is not set here, so it starts at StringAlignment.Near, the enum's zero value.
		this.IsVisible = true;
	}

	public double OffsetX;

	public double OffsetY;

	public double BoxWidth;

	public double BoxHeight;

	public int Index;

	public string FontFamily;

	public StringAlignment Alignment;

	public string Format;

	public float FontSize;

	public int FontStyle;

	public int ArgbColor;

	public bool IsVisible;
}
