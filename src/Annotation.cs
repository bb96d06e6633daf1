/*
 * Holds one diagram annotation as a set of public fields, gives them defaults on construction,
 * copies them between instances and maps the annotation kind to a translated display name.
 */
using Calbezo.Reporting;
using ProjectLibraryClient;
using System.Drawing;

internal class Annotation
{
	public enum AnnotationKind
	{
		Text,
		Note,
		Hyperlink
	}
	public string name;
	public int parentIndex;
	public Point2D format;
	public double lineWidth;
	public double lineSpacing;
	public int order;
	public string comment;
	public Annotation.AnnotationKind kind;
	public StringAlignment alignment;
	public string link;
	public float fontSize;
	public int layer;
	public int color;
	public bool visible;
	public bool locked;
	public int groupIndex;
	public int sortIndex;
	public FaultTreeModel.ItemKind itemKind;
	public string guid;
	/// <summary>
	/// Index-like fields (parentIndex, order, groupIndex) start at -1, color is kept as the ARGB
	/// integer of black, and every new instance gets a fresh guid.
	/// </summary>
	public Annotation(string name)
	{
		this.name = name;
		this.parentIndex = -1;
		this.comment = "";
		this.format = new Point2D();
		this.lineWidth = 1.0;
		this.lineSpacing = 2.0;
		this.link = "";
		this.fontSize = 8.25f;
		this.layer = 0;
		this.color = Color.Black.ToArgb();
		this.order = -1;
		this.visible = true;
		this.groupIndex = -1;
		this.guid = ValueConverter.NewId();
	}
	/// <summary>
	/// Copies every field except guid, itemKind and sortIndex, so the target keeps its own
	/// identity; format is copied into the existing Point2D rather than shared.
	/// </summary>
	public void CopyFrom(Annotation source)
	{
		this.name = source.name;
		this.parentIndex = source.parentIndex;
		this.comment = source.comment;
		this.format.CopyFrom(source.format);
		this.lineWidth = source.lineWidth;
		this.lineSpacing = source.lineSpacing;
		this.kind = source.kind;
		this.alignment = source.alignment;
		this.link = source.link;
		this.fontSize = source.fontSize;
		this.layer = source.layer;
		this.color = source.color;
		this.visible = source.visible;
		this.order = source.order;
		this.locked = source.locked;
		this.groupIndex = source.groupIndex;
	}
	public static int GetFormatVersion()
	{
		return 3;
	}
	/// <summary>
	/// Only the three declared kinds get a translated name; any other value, such as a cast
	/// integer, yields an empty, untranslated string.
	/// </summary>
	public static string GetKindName(Annotation.AnnotationKind kind)
	{
		if (kind == Annotation.AnnotationKind.Text)
		{
			return Translator.Translate("Text");
		}
		if (kind == Annotation.AnnotationKind.Note)
		{
			return Translator.Translate("Note");
		}
		if (kind != Annotation.AnnotationKind.Hyperlink)
		{
			return "";
		}
		return Translator.Translate("Hyperlink");
	}
	public bool IsValid()
	{
		return ProjectDataManager.ValidateVulnerability(this);
	}
}
