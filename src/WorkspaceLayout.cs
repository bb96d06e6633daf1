/*
 * Keeps static references to the main window's two splitters, report designer, menu and two
 * toolbars, so other code can reach and repaint them. Attach must run before RefreshLayout or any
 * read of the public fields.
 */
using Calbezo.Reporting;
using System.Windows.Forms;

internal class WorkspaceLayout
{
	public static SplitContainer OuterSplitter;
	public static SplitContainer InnerSplitter;
	public static ReportDesigner Designer;
	private static MenuStrip menuStrip;
	private static ToolStrip mainToolStrip;
	private static ToolStrip secondaryToolStrip;

	public static void Attach(SplitContainer outerSplitter, SplitContainer innerSplitter, ReportDesigner designer, MenuStrip menu, ToolStrip mainStrip, ToolStrip secondaryStrip)
	{
		WorkspaceLayout.OuterSplitter = outerSplitter;
		WorkspaceLayout.InnerSplitter = innerSplitter;
		WorkspaceLayout.Designer = designer;
		WorkspaceLayout.menuStrip = menu;
		WorkspaceLayout.mainToolStrip = mainStrip;
		WorkspaceLayout.secondaryToolStrip = secondaryStrip;
	}

	/// <summary>
	/// Repaints the two splitters, the menu and both toolbars at once. The designer is not
	/// refreshed here.
	/// </summary>
	public static void RefreshLayout()
	{
		WorkspaceLayout.OuterSplitter.Refresh();
		WorkspaceLayout.InnerSplitter.Refresh();
		WorkspaceLayout.menuStrip.Refresh();
		WorkspaceLayout.mainToolStrip.Refresh();
		WorkspaceLayout.secondaryToolStrip.Refresh();
	}
}
