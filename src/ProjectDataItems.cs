/*
 * Holds plain data records for a project model, plus one class with real behaviour. Many of the
 * types only allocate their lists and arrays in the constructor, so those members are non-null
 * from construction on. Several offer CopyFrom methods that clear the target and refill it from
 * the source with newly created elements. ImageItem decodes a bitmap from its file path or from
 * its inline byte content and caches it, draws it or a grey placeholder with a message, and
 * exposes the inline bytes as fixed-width hex text rows. TreeItem and ImageItem hand their
 * validity checks to ProjectDataManager.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;



internal class UndoState
{
    public ElementGroup Data;
    public AnalysisState.SolveStatus Status;

    /// <summary>
    /// Allocates an empty group so Data is non-null from the start; Status keeps its enum default
    /// until something sets it.
    /// </summary>
    public UndoState()
    {
        this.Data = new ElementGroup();
    }
}


internal class RedoState
{
    public ElementGroup First;
    public ElementGroup Second;
    public ElementGroup Third;
    public AnalysisState.SolveStatus Status;

    /// <summary>
    /// All three groups start empty and non-null, so callers can CopyFrom into any of them without
    /// allocating first.
    /// </summary>
    public RedoState()
    {
        this.First = new ElementGroup();
        this.Second = new ElementGroup();
        this.Third = new ElementGroup();
    }
}


internal class ObjectGroup
{
    public AnalysisState.SolveStatus Status;
    public List<ElementGroup> Items;

    public ObjectGroup()
    {
        this.Items = new List<ElementGroup>();
    }
}


internal class ElementGroup
{
    public bool IsEnabled;
    public List<GroupItem> Entries;

    public ElementGroup()
    {
        this.Entries = new List<GroupItem>();
    }

    /// <summary>
    /// Deep copy: each source entry is cloned into a new GroupItem, so later edits to either group
    /// leave the other untouched. This group's existing entries are dropped first, so copying from
    /// an empty source leaves this group empty.
    /// </summary>
    public void CopyFrom(ElementGroup source)
    {
        this.IsEnabled = source.IsEnabled;
        this.Entries.Clear();
        for (int i = 0; i < source.Entries.Count; i++)
        {
            GroupItem item = new GroupItem();
            item.CopyFrom(source.Entries[i]);
            this.Entries.Add(item);
        }
    }

    /// <summary>
    /// Returns the group to its constructed state, with no entries and disabled.
    /// </summary>
    public void Reset()
    {
        this.Entries.Clear();
        this.IsEnabled = false;
    }
}


internal class GroupItem
{
    public bool IsEnabled;
    public List<int> Indices;

    public GroupItem()
    {
        this.Indices = new List<int>();
    }

    /// <summary>
    /// Replaces the index list with the source's values in the same order, duplicates included. The
    /// list object itself is kept, so other references to it see the new contents.
    /// </summary>
    public void CopyFrom(GroupItem source)
    {
        this.Indices.Clear();
        for (int i = 0; i < source.Indices.Count; i++)
        {
            int item = source.Indices[i];
            this.Indices.Add(item);
        }
    }
}


internal class Placeholder
{
}


internal class ValueList
{
    public List<double> Values;

    public ValueList()
    {
        this.Values = new List<double>();
    }

    /// <summary>
    /// Clears and then appends, so the result matches the source's count and order exactly instead
    /// of merging with old values.
    /// </summary>
    public void CopyFrom(ValueList source)
    {
        this.Values.Clear();
        for (int i = 0; i < source.Values.Count; i++)
        {
            this.Values.Add(source.Values[i]);
        }
    }

    /// <summary>
    /// Only acts when the count differs, and then throws away every old value. Three values resized
    /// to 5 become five zeros, while resizing them to 3 leaves them unchanged. A count of zero or
    /// less leaves the list empty.
    /// </summary>
    public void Resize(int count)
    {
        if (this.Values.Count != count)
        {
            this.Values.Clear();
            for (int i = 0; i < count; i++)
            {
                this.Values.Add(0.0);
            }
        }
    }
}


internal class Point3D
{
    public double X;
    public double Y;
    public double Z;

    public void CopyFrom(Point3D source)
    {
        this.X = source.X;
        this.Y = source.Y;
        this.Z = source.Z;
    }
}


internal class SlotTable
{
    /// <summary>
    /// Ten fixed slots; CurrentSlot starts at -1 and Count at 0.
    /// </summary>
    public int CurrentSlot = -1;
    public int[] Slots = new int[10];
    public int Count;
}


internal class ChannelGroup
{
    public List<ExtendedItem> Children;
    public int Index;
    public bool IsChecked;

    public ChannelGroup()
    {
        this.Index = -1;
        this.Children = new List<ExtendedItem>();
    }

    /// <summary>
    /// Copies the scalar fields, then rebuilds Children with a new ExtendedItem for each source
    /// child, so the two groups share no child objects.
    /// </summary>
    public void CopyFrom(ChannelGroup source)
    {
        this.Index = source.Index;
        this.IsChecked = source.IsChecked;
        this.Children.Clear();
        for (int i = 0; i < source.Children.Count; i++)
        {
            ExtendedItem item = new ExtendedItem();
            item.CopyFrom(source.Children[i]);
            this.Children.Add(item);
        }
    }

    /// <summary>
    /// Keeps only the children whose IsActive equals keepActive. The loop runs from the end so that
    /// RemoveAt never shifts an element that has not been visited yet. With flags true, false, true
    /// and keepActive false, indices 2 and 0 are removed and the single inactive child remains.
    /// </summary>
    public void RemoveByFlag(bool keepActive)
    {
        for (int i = this.Children.Count - 1; i >= 0; i--)
        {
            if (this.Children[i].IsActive != keepActive)
            {
                this.Children.RemoveAt(i);
            }
        }
    }
}


internal class GridCell
{
    public int Row;
    public int Column;
    public int[] Markers;

    public GridCell(int row, int column)
    {
        this.Row = row;
        this.Column = column;
        this.Markers = new int[10];
        // All ten marker slots start at -1 rather than the array's default zero.
        for (int i = 0; i < 10; i++)
        {
            this.Markers[i] = -1;
        }
    }
}


internal class WeightedItem
{
    public int Number;
    public double Weight;

    public WeightedItem(int number, double weight)
    {
        this.Number = number;
        this.Weight = weight;
    }
}


internal class ExtendedItem
{
    // Fields
    public int Index;
    public bool IsActive;
    public double Metric1;
    public double Metric2;
    public double Metric3;
    public double Metric4;
    public double Metric5;
    public double Metric6;
    public double Metric7;
    public double Metric8;
    public double Metric9;
    public double Metric10;
    public double Metric11;
    public double Metric12;
    public double Metric13;
    public double Metric14;

    // Methods
    public ExtendedItem()
    {
        // Index starts at -1 and IsActive false; every metric starts at zero.
        this.Index = -1;
        this.IsActive = false;
    }

    public void CopyFrom(ExtendedItem source)
    {
        this.Metric2 = source.Metric2;
        this.Metric3 = source.Metric3;
        this.Metric1 = source.Metric1;
        this.Metric5 = source.Metric5;
        this.Metric6 = source.Metric6;
        this.Metric8 = source.Metric8;
        this.Metric7 = source.Metric7;
        this.Index = source.Index;
        this.Metric4 = source.Metric4;
        this.IsActive = source.IsActive;
    }

    // Nested Types
    public enum Level
    {
        Low,
        Medium,
        High
    }
}


internal class Sequence
{
    public string Name;
    public string Description;
    public double[] Values;
    public double[] Targets;

    /// <summary>
    /// Values and Targets get the same length, so one index addresses a matching pair; a negative
    /// length throws when the arrays are created.
    /// </summary>
    public Sequence(int length)
    {
        this.Name = "";
        this.Description = "";
        this.Values = new double[length];
        this.Targets = new double[length];
    }
}


internal class SequencePair
{
    public string Name;
    public string Description;
    public double[] Values;
    public double[] Targets;

    public SequencePair(int length)
    {
        this.Name = "";
        this.Description = "";
        this.Values = new double[length];
        this.Targets = new double[length];
    }
}


internal class Trace
{
    public string Label;
    public double[] Samples;

    public Trace(int length)
    {
        this.Label = "";
        this.Samples = new double[length];
    }
}


internal class ObjectEntry
{
    public string Title;
    public FaultTreeModel.ObjectType Kind;
    public string Path;
    public string Source;
    public List<double> Values;

    public ObjectEntry()
    {
        this.Title = "";
        this.Path = "";
        this.Source = "";
        this.Values = new List<double>();
    }
}


internal class Frame
{
    public int Index;
    public ReliabilityModel.ModelType Type;
    public double[] Buffer;
    public int[] Dimensions;
    public int[] Markers;

    public Frame()
    {
        // Fixed sizes: 24 buffer entries, 3 dimensions and 10 markers, all zero, with Index at -1.
        this.Buffer = new double[0x18];
        this.Dimensions = new int[3];
        this.Markers = new int[10];
        this.Index = -1;
    }
}


internal class Token
{
    public FaultTreeModel.ObjectType Kind;
    public string Text;
    public int Row;
    public int Column;
    public int Index;

    public Token()
    {
        // Row, Column and Index start at -1, -2 and -1 and Text starts empty; Kind keeps its enum
        // default.
        this.Row = -1;
        this.Column = -2;
        this.Index = -1;
        this.Text = "";
    }
}


internal class Diagnostic
{
    public int Line;
    public string Name;
    public int Column;
    public string Value;
    public string Comment;

    public Diagnostic()
    {
        this.Name = "";
        this.Value = "";
        this.Line = -1;
        this.Column = -1;
        this.Comment = "";
    }
}


internal class ExportOptions
{
    public double Value1;
    public double Value2;
    public double Value3;
    public double Value4;
    public double Value5;
    public bool IsEnabled = false;

    public double Value6;
    public double Value7;
    public double Value8;
    public double Value9;

    public int Version;
    public string Text1 = "";
    public string Text2 = "";
    public string Text3 = "";
    public string Text4 = "";
    public string Text5 = "";
    public string Text6 = "";
    public string Text7 = "";
    public string Text8 = "";
    public string Text9 = "";
    public string Text10 = "";
    public string Text11 = "";
    public string Text12 = "";
    public string Text13 = "";
    public string Text14 = "";
}


internal class TreeItem
{
    // Fields
    public string FileName;
    public int Depth;
    public int ParentIndex;

    public string Tag;
    public string Id;

    public TreeNode Node;
    public bool IsExpanded;
    public bool IsSelected;
    public int Order;

    public FaultTreeModel.ItemKind Kind;

    // Methods
    public TreeItem(string fileName)
    {
        this.FileName = fileName;
        this.Tag = "";
        this.Depth = -1;
        this.ParentIndex = -1;
        this.Node = null;
        // Each instance gets its own Id from ValueConverter.NewId. CopyFrom does not copy Id or
        // Node, so a copy keeps the identity it was created with.
        this.Id = ValueConverter.NewId();
    }

    public void CopyFrom(TreeItem source)
    {
        this.FileName = source.FileName;
        this.Depth = source.Depth;
        this.Tag = source.Tag;
        this.IsExpanded = source.IsExpanded;
        this.IsSelected = source.IsSelected;
        this.ParentIndex = source.ParentIndex;
    }

    /// <summary>
    /// Validity is judged by copying this item into a scratch project and checking its table there;
    /// a failure also shows a message box to the user.
    /// </summary>
    public bool CheckValid()
    {
        return ProjectDataManager.ValidateResource(this);
    }
}



internal class ImageItem
{
    // Fields
    public string Name;
    public int Index;

    public string Title;
    public string FilePath;

    /// <summary>
    /// Cached decoded image, filled by the first Draw or GetImageSize that succeeds and dropped by
    /// ClearBitmap. CopyFrom does not copy it, so a copy decodes its own.
    /// </summary>
    private Bitmap bitmap;
    public bool IsStoredInline;
    public DisplayMode Mode;
    public byte[] Content;
    private int bytesPerRow;
    public string Id;

    public TreeNode Node;
    public bool IsLocked;
    public int Sequence;

    public FaultTreeModel.ItemKind Kind;

    // Methods
    public ImageItem(string name)
    {
        this.Name = name;
        this.Index = -1;

        this.Title = "";
        this.FilePath = "";
        this.Content = new byte[0];

        this.Node = null;
        this.Id = ValueConverter.NewId();

        // RowLimit is set to 2000 by ProjectDataManager.Initialize, which gives 1000 bytes per hex
        // row, so one row's hex text is exactly RowLimit characters long. Initialize must run
        // before any ImageItem is built, because RowLimit is 0 before that and the row methods
        // divide by this value.
        this.bytesPerRow = ProjectDataManager.RowLimit / 2;
    }

    public void CopyFrom(ImageItem source)
    {
        this.Name = source.Name;
        this.Index = source.Index;
        this.Title = source.Title;
        this.FilePath = source.FilePath;
        this.Mode = source.Mode;
        this.IsStoredInline = source.IsStoredInline;
        // Content gets a fresh array of the same length, so the two items never share byte
        // storage.
        this.Content = new byte[source.Content.Length];
        for (int i = 0; i < source.Content.Length; i++)
        {
            this.Content[i] = source.Content[i];
        }

        this.IsLocked = source.IsLocked;
    }

    /// <summary>
    /// Draws the image into the given rectangle, decoding and caching it on first use. An empty
    /// FilePath, empty inline content or a decode failure instead fills the rectangle light grey
    /// and writes a bracketed message in dark blue, with a font that TextFitter sizes to the
    /// rectangle; if font is null nothing is drawn in those cases. A failed decode leaves bitmap
    /// null, so each later call tries again.
    /// </summary>
    public void Draw(Graphics graphics, float x, float y, float width, float height, Font font)
    {
        string text = "";
        if (this.FilePath.Length == 0)
        {
            text = "<" + Translator.Translate("Null file name") + ">";
        }
        else
        {
            bool loaded = this.bitmap != null;
            if (!loaded)
            {
                try
                {
                    // Inline items decode from Content, yet they still need a non-empty FilePath
                    // to reach this point.
                    if (this.IsStoredInline)
                    {
                        if (this.Content.Length == 0)
                        {
                            text = "<" + Translator.Translate("No content to stored bitmap") + ">";
                        }
                        else
                        {
                            MemoryStream memoryStream = new MemoryStream();
                            memoryStream.Write(this.Content, 0, this.Content.Length);
                            this.bitmap = (Bitmap)Bitmap.FromStream(memoryStream);
                            loaded = true;
                        }
                    }
                    else
                    {
                        this.bitmap = (Bitmap)Bitmap.FromFile(this.FilePath);
                        loaded = true;
                    }
                }
                catch
                {
                    text = "<" + Translator.Translate("Invalid bitmap file") + ">";
                }
            }
            if (loaded)
            {
                // Resize and Stretch both scale the image to the rectangle. Clip draws it at its
                // own size from the rectangle's corner and cuts off whatever lies outside the
                // rectangle.
                if (this.Mode != ImageItem.DisplayMode.Clip)
                {
                    graphics.DrawImage(this.bitmap, x, y, width, height);
                }
                else
                {
                    graphics.Clip = new Region(new RectangleF(x, y, width, height));
                    graphics.DrawImage(this.bitmap, x, y);
                    graphics.ResetClip();
                }
                return;
            }
        }
        if (font == null)
        {
            return;
        }
        SolidBrush brush = new SolidBrush(Color.LightGray);
        graphics.FillRectangle(brush, x, y, width, height);
        SolidBrush brush2 = new SolidBrush(Color.DarkBlue);
        RectangleF rect = new RectangleF(x, y, width, height);
        SizeF sizeF = new SizeF(width, height);
        StringFormat stringFormat = new StringFormat();
        stringFormat.Alignment = StringAlignment.Near;
        stringFormat.LineAlignment = StringAlignment.Near;
        stringFormat.Trimming = StringTrimming.None;
        Font fittedFont = TextFitter.FitFontToSize(graphics, font, sizeF, stringFormat, text, 1f);
        graphics.DrawString(text, fittedFont, brush2, rect, stringFormat);
    }

    public void ClearBitmap()
    {
        this.bitmap = null;
    }

    public void ClearContent()
    {
        this.Content = new byte[0];
    }

    /// <summary>
    /// Returns the pixel size, decoding and caching the bitmap just as Draw does. An empty path,
    /// empty inline content or a decode failure yields 0 by 0.
    /// </summary>
    public Size GetImageSize()
    {
        Size result = default(Size);
        if (this.FilePath.Length == 0)
        {
            return result;
        }
        if (this.bitmap == null)
        {
            try
            {
                if (this.IsStoredInline)
                {
                    if (this.Content.Length == 0)
                    {
                        return result;
                    }
                    MemoryStream memoryStream = new MemoryStream();
                    memoryStream.Write(this.Content, 0, this.Content.Length);
                    this.bitmap = (Bitmap)Bitmap.FromStream(memoryStream);
                }
                else
                {
                    this.bitmap = (Bitmap)Bitmap.FromFile(this.FilePath);
                }
            }
            catch
            {
                return result;
            }
        }
        result.Width = this.bitmap.Width;
        result.Height = this.bitmap.Height;
        return result;
    }

    /// <summary>
    /// Returns one row of Content as uppercase hex with the dashes removed, two characters per
    /// byte. With 2500 bytes and 1000 bytes per row, row 0 gives 2000 characters and row 2 gives
    /// the last 500 bytes as 1000 characters. Empty content gives an empty string for any row.
    /// Otherwise row must be below GetRowCount, because a start past the end makes count negative
    /// and BitConverter throws.
    /// </summary>
    public string ReadHexRow(int row)
    {
        string text = "";
        if (this.Content.Length > 0)
        {
            int start = row * this.bytesPerRow;
            int count = this.Content.Length - start;
            if (count > this.bytesPerRow)
            {
                count = this.bytesPerRow;
            }
            string text2 = BitConverter.ToString(this.Content, start, count);
            text = text2.Replace("-", "");
            return text;
        }
        return text;
    }

    /// <summary>
    /// Writes hex pairs into Content from the row's byte offset, growing the array when the row
    /// reaches past its end. Bytes in any gap stay zero, and the array never shrinks. Writing 6
    /// characters to row 1 of empty content makes Content 1003 bytes long with bytes 1000 to 1002
    /// set. An odd trailing character is ignored. A non-hex pair makes Convert.ToByte throw after
    /// the earlier pairs have been written.
    /// </summary>
    public void WriteHexRow(int row, string hex)
    {
        int start = row * this.bytesPerRow;
        int count = hex.Length / 2;
        if (start + count > this.Content.Length)
        {
            byte[] array = new byte[start + count];
            for (int i = 0; i < this.Content.Length; i++)
            {
                array[i] = this.Content[i];
            }
            this.Content = array;
        }
        for (int j = 0; j < count; j++)
        {
            this.Content[start + j] = Convert.ToByte(hex.Substring(j * 2, 2), 16);
        }
    }

    public int GetRowCount()
    {
        if (this.Content.Length == 0)
        {
            return 0;
        }
        // Ceiling division of the byte count by the row width: 2500 bytes give 2499 / 1000 + 1 = 3
        // rows, and exactly 1000 bytes give 1 row.
        return (this.Content.Length - 1) / this.bytesPerRow + 1;
    }

    /// <summary>
    /// Reads the file at FilePath and stores it, re-encoded as BMP, in Content. Content is emptied
    /// first, so it ends empty on every path except success. An empty path and any load or encode
    /// exception both return true; false comes only when the encoded stream is longer than
    /// ValueConverter.GetMaxInt().
    /// </summary>
    public bool TryLoadBitmap()
    {
        this.ClearContent();
        if (this.FilePath.Length == 0)
        {
            return true;
        }
        try
        {
            Bitmap loadedBitmap = (Bitmap)Bitmap.FromFile(this.FilePath);
            MemoryStream memoryStream = new MemoryStream();
            loadedBitmap.Save(memoryStream, System.Drawing.Imaging.ImageFormat.Bmp);
            if (memoryStream.Length > (long)ValueConverter.GetMaxInt())
            {
                this.ClearContent();
                return false;
            }
            this.Content = new byte[memoryStream.Length];
            memoryStream.Position = 0L;
            memoryStream.Read(this.Content, 0, (int)memoryStream.Length);
            return true;
        }
        catch
        {
            return true;
        }
    }

    public static int GetDefaultBytesPerRow()
    {
        return 3;
    }

    /// <summary>
    /// Maps each display mode to its translated label; a value outside the three named modes yields
    /// an empty string.
    /// </summary>
    public static string GetDisplayModeName(ImageItem.DisplayMode mode)
    {
        if (mode == ImageItem.DisplayMode.Resize)
        {
            return Translator.Translate("Resize frame");
        }
        if (mode == ImageItem.DisplayMode.Stretch)
        {
            return Translator.Translate("Stretch to frame");
        }
        if (mode == ImageItem.DisplayMode.Clip)
        {
            return Translator.Translate("Clip to frame");
        }
        return "";
    }

    /// <summary>
    /// Uses the same scratch-project check as TreeItem.CheckValid, but against the bitmap table;
    /// the copy made for it includes all the Content bytes.
    /// </summary>
    public bool IsDisplayable()
    {
        return ProjectDataManager.ValidateTask(this);
    }

    // Nested Types
    public enum DisplayMode
    {
        Resize,
        Stretch,
        Clip
    }
}
