/*
 * Switches the wait cursor on and off together over the diagram canvas, the four tree views and
 * the two grids. Each of these controls is read from another class's static field, so those fields
 * must be set before either method runs.
 */
using System.Windows.Forms;

internal class CursorManager
{
	public static void SetWaitCursors()
	{
		DiagramRenderer.Canvas.Cursor = Cursors.WaitCursor;
		TreeViewBuilder.PrimaryTreeView.Cursor = Cursors.WaitCursor;
		TreeViewBuilder.SecondaryTreeView.Cursor = Cursors.WaitCursor;
		TreeViewBuilder.NetTreeView.Cursor = Cursors.WaitCursor;
		TreeViewBuilder.LibraryTreeView.Cursor = Cursors.WaitCursor;
		ChangeNotifier.PrimaryGrid.Cursor = Cursors.WaitCursor;
		ChangeNotifier.SecondaryGrid.Cursor = Cursors.WaitCursor;
	}

	/// <summary>
	/// Restores Cursors.Default on every control, not whatever cursor each one had before
	/// SetWaitCursors, so a call here should follow each SetWaitCursors call.
	/// </summary>
	public static void ResetCursors()
	{
		DiagramRenderer.Canvas.Cursor = Cursors.Default;
		TreeViewBuilder.PrimaryTreeView.Cursor = Cursors.Default;
		TreeViewBuilder.SecondaryTreeView.Cursor = Cursors.Default;
		TreeViewBuilder.NetTreeView.Cursor = Cursors.Default;
		TreeViewBuilder.LibraryTreeView.Cursor = Cursors.Default;
		ChangeNotifier.PrimaryGrid.Cursor = Cursors.Default;
		ChangeNotifier.SecondaryGrid.Cursor = Cursors.Default;
	}
}
