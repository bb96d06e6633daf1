/*
 * Drives one shared progress bar and its separator on a toolbar through static fields set by
 * Attach. Until Attach runs, every other method returns without doing anything.
 */
using System.Windows.Forms;

internal class ProgressIndicator
{
	private static ToolStrip toolStrip;
	private static ToolStripProgressBar progressBar;
	private static ToolStripSeparator separator;

	public static void Attach(ToolStrip strip, ToolStripProgressBar bar, ToolStripSeparator barSeparator)
	{
		ProgressIndicator.toolStrip = strip;
		ProgressIndicator.progressBar = bar;
		ProgressIndicator.separator = barSeparator;
		// The bar and separator start hidden and are shown only by ShowProgress.
		ProgressIndicator.progressBar.Visible = false;
		ProgressIndicator.separator.Visible = false;
	}

	public static void SetMaximum(int maximum)
	{
		if (ProgressIndicator.progressBar == null)
		{
			return;
		}
		ProgressIndicator.progressBar.Maximum = maximum;
	}

	public static void SetValue(int value)
	{
		if (ProgressIndicator.progressBar == null)
		{
			return;
		}
		// Skips a value equal to the current one and ignores any value above Maximum. For example,
		// with Maximum 100, a value of 150 leaves the bar where it was.
		if (value != ProgressIndicator.progressBar.Value && value <= ProgressIndicator.progressBar.Maximum)
		{
			ProgressIndicator.progressBar.Value = value;
		}
	}

	public static void ShowProgress()
	{
		if (ProgressIndicator.progressBar == null)
		{
			return;
		}
		ProgressIndicator.progressBar.Visible = true;
		ProgressIndicator.separator.Visible = true;
		// Refreshing repaints the strip right away instead of waiting for the next paint.
		ProgressIndicator.toolStrip.Refresh();
	}

	public static void HideProgress()
	{
		if (ProgressIndicator.progressBar == null)
		{
			return;
		}
		ProgressIndicator.progressBar.Visible = false;
		ProgressIndicator.separator.Visible = false;
		ProgressIndicator.toolStrip.Refresh();
	}
}
