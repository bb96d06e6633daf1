/*
 * Holds the data for a diagram annotation of kind text, note or hyperlink: its position, size,
 * style, layer and grouping. The constructor sets defaults and a fresh Id, CopyFrom takes another
 * annotation's content and layout, and validation is handed to ProjectDataManager.
 */
using System;
using System.Drawing;

class TextAnnotation
{
    public enum AnnotationKind
    {
        Text = 0,
        Note = 1,
        Hyperlink = 2
    };

    public string Name;
    public int Index;
    public bool IsVisible;
    public Point2D Format;
    public double Width;
    public double Height;
    public int LinkedIndex;
    public string Content;
    public AnnotationKind Kind;
    public StringAlignment Alignment;
    public string Title;
    public float FontSize;
    public int Layer;
    public int ColorArgb;
    public bool ShowBorder;
    public bool IsLocked;
    public int GroupId;
    public string Id;
    public int Priority;
    public FaultTreeModel.ItemKind ItemKind;

    /// <summary>
    /// Index, LinkedIndex and GroupId start at -1. The box starts at 100 by 60, with font size
    /// 8.25, black colour and a border, and each instance gets a new Id.
    /// </summary>
    public TextAnnotation(string name)
    {
        this.Name = name;
        this.Index = -1;
        this.LinkedIndex = -1;
        this.Content = "";
        this.Format = new Point2D();
        this.Width = 100;
        this.Height = 60;
        this.Title = "";
        this.FontSize = 8.25f;
        this.Layer = 0;
        this.ColorArgb = Color.Black.ToArgb();
        this.ShowBorder = true;
        this.GroupId = -1;
        this.Id = ValueConverter.NewId();
    }

    /// <summary>
    /// Format is filled through Point2D.CopyFrom instead of by reassigning the reference, so this
    /// annotation keeps its own Point2D object. Id, IsVisible, Priority and ItemKind are not
    /// copied, so the target keeps its identity.
    /// </summary>
    public void CopyFrom(TextAnnotation annotation)
    {
        this.Name = annotation.Name;
        this.Index = annotation.Index;
        this.Content = annotation.Content;
        this.Format.CopyFrom(annotation.Format);
        this.Width = annotation.Width;
        this.Height = annotation.Height;
        this.Kind = annotation.Kind;
        this.Alignment = annotation.Alignment;
        this.Title = annotation.Title;
        this.FontSize = annotation.FontSize;
        this.Layer = annotation.Layer;
        this.ColorArgb = annotation.ColorArgb;
        this.ShowBorder = annotation.ShowBorder;
        this.LinkedIndex = annotation.LinkedIndex;
        this.IsLocked = annotation.IsLocked;
        this.GroupId = annotation.GroupId;
    }

    public static int GetDefaultSpacing()
    {
        return 3;
    }

    /// <summary>
    /// A value outside the three kinds yields an empty string.
    /// </summary>
    public static string GetKindLabel(AnnotationKind kind)
    {
        if (kind == AnnotationKind.Text)
            return Translator.Translate("Text");

        if (kind == AnnotationKind.Note)
            return Translator.Translate("Note");

        if (kind == AnnotationKind.Hyperlink)
            return Translator.Translate("Hyperlink");

        return "";
    }

    public bool Validate()
    {
        return ProjectDataManager.ValidateSimulation(this);
    }
}
