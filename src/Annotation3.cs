/*
 * Holds the layout and display settings of one diagram annotation: text content, size, font,
 * colour, visibility, stacking order and a target string. The constructor fills every field with a
 * default and a fresh identifier. CopyFrom overwrites most fields from another instance. IsValid
 * hands the whole object to ProjectDataManager for checking.
 */
using System;
using Calbezo.Reporting;
using System.Drawing;
internal class Annotation3
{
	public enum AnnotationKind
	{
		Text,
		Note,
		Hyperlink
	}

	public string Name;

	public int Index;

	public Point2D Style;

	public double Width;

	public double Height;

	public int ParentId;

	public string Content;

	public AnnotationKind Kind;

	public StringAlignment Alignment;

	public string Target;

	public float FontSize;

	public int LineWidth;

	public int Color;

	public bool Visible;

	public bool Pinned;

	public int ZOrder;

	public int Layer;

	public FaultTreeModel.ItemKind ItemType;

	public string Identifier;

	/// <summary>
	/// Index, ParentId and ZOrder start at -1, the size at 100 by 60 and the font size at 8.25, and
	/// the colour is opaque black stored as an ARGB int; Kind, Alignment, Pinned, Layer and
	/// ItemType keep their zero defaults.
	/// </summary>
	public Annotation3(string name)
	{
		this.Name = name;
		this.Index = -1;
		this.Content = "";
		this.Style = new Point2D();
		this.Width = 100.0;
		this.Height = 60.0;
		this.Target = "";
		this.FontSize = 8.25f;
		this.LineWidth = 0;
		this.Color = System.Drawing.Color.Black.ToArgb();
		this.ParentId = -1;
		this.Visible = true;
		this.ZOrder = -1;
		this.Identifier = ValueConverter.NewId();
	}

	/// <summary>
	/// Identifier, Layer and ItemType are not copied, so the target keeps its own identity. Style
	/// is filled in place through Point2D.CopyFrom instead of taking other's reference. other must
	/// not be null.
	/// </summary>
	public void CopyFrom(Annotation3 other)
	{
		this.Name = other.Name;
		this.Index = other.Index;
		this.Content = other.Content;
		this.Style.CopyFrom(other.Style);
		this.Width = other.Width;
		this.Height = other.Height;
		this.Kind = other.Kind;
		this.Alignment = other.Alignment;
		this.Target = other.Target;
		this.FontSize = other.FontSize;
		this.LineWidth = other.LineWidth;
		this.Color = other.Color;
		this.Visible = other.Visible;
		this.ParentId = other.ParentId;
		this.Pinned = other.Pinned;
		this.ZOrder = other.ZOrder;
	}

	public static int FormatVersion()
	{
		return 3;
	}

	/// <summary>
	/// Any value outside the three named members, for example (AnnotationKind)5, falls through to
	/// an empty string.
	/// </summary>
	public static string GetKindLabel(AnnotationKind kind)
	{
		if (kind == AnnotationKind.Text)
		{
			return Translator.Translate("Text");
		}
		if (kind == AnnotationKind.Note)
		{
			return Translator.Translate("Note");
		}
		if (kind == AnnotationKind.Hyperlink)
		{
			return Translator.Translate("Hyperlink");
		}
		return "";
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateAsset(this);
	}
}
