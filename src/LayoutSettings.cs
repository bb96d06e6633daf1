/// <summary>
/// Size, margins, padding, scale, offsets and bounds for a block layout.
/// </summary>
internal class LayoutSettings
{
	public LayoutSettings()
	{
	}

	/// <summary>
	/// Every field is copied one by one. A field added to the class must also be added here, or
	/// copies will keep its default value.
	/// </summary>
	public void CopyFrom(LayoutSettings source)
	{
		MarginRight = source.MarginRight;
		IsLocked = source.IsLocked;
		DependenceMethod = source.DependenceMethod;
		MarginBottom = source.MarginBottom;
		PaddingTop = source.PaddingTop;
		PaddingLeft = source.PaddingLeft;
		PaddingRight = source.PaddingRight;
		Width = source.Width;
		Scale = source.Scale;
		OffsetX = source.OffsetX;
		MarginLeft = source.MarginLeft;
		PaddingBottom = source.PaddingBottom;
		Height = source.Height;
		MarginTop = source.MarginTop;
		OffsetY = source.OffsetY;
		MinWidth = source.MinWidth;
		MinHeight = source.MinHeight;
		MaxWidth = source.MaxWidth;
	}

	public double Width;
	public double Height;
	public double MarginLeft;
	public double MarginTop;
	public double MarginRight;
	public double MarginBottom;
	public double PaddingLeft;
	public double PaddingTop;
	public double PaddingRight;
	public double PaddingBottom;
	public bool IsLocked;
	public double Scale;
	public double OffsetX;
	public AnalysisState.DependenceMethod DependenceMethod;
	public double OffsetY;
	public double MinWidth;
	public double MinHeight;
	public double MaxWidth;
}
