/*
 * Shows status text on a tool strip label once Attach has supplied the strip and label, while
 * CurrentStatus keeps the latest requested text whether or not the label changes. SetStatusSafe
 * hands the work to SetStatus on the UI thread.
 */
using System.Windows.Forms;

internal class StatusDisplay
{
	private static ToolStripLabel statusLabel;
	private static ToolStrip toolStrip;
	public static string CurrentStatus;

	public static void Attach(ToolStrip strip, ToolStripLabel label)
	{
		StatusDisplay.toolStrip = strip;
		StatusDisplay.statusLabel = label;
		StatusDisplay.statusLabel.Text = Translator.Translate("Ready");
		StatusDisplay.CurrentStatus = "";
	}

	public static void ResetStatus()
	{
		StatusDisplay.CurrentStatus = "";
	}

	public static void SetStatus(string status)
	{
		StatusDisplay.CurrentStatus = status;
		// CurrentStatus is set before this check, so it keeps the request even when nothing is
		// attached or the analysis has converged.
		if (StatusDisplay.statusLabel == null || AnalysisState.IsConverged)
		{
			return;
		}
		// An empty status shows the translated "Ready" text.
		if (status != "")
		{
			StatusDisplay.statusLabel.Visible = false;
			StatusDisplay.statusLabel.Text = status;
			StatusDisplay.statusLabel.Visible = true;
		}
		else
		{
			StatusDisplay.statusLabel.Text = Translator.Translate("Ready");
		}
		StatusDisplay.toolStrip.Refresh();
	}

	public static void SetStatusSafe(string status)
	{
		StatusDisplay.CurrentStatus = status;
		if (StatusDisplay.statusLabel == null || AnalysisState.IsConverged)
		{
			return;
		}
		// When called off the UI thread, this hands the update to the UI thread, which owns the label.
		if (StatusDisplay.toolStrip.InvokeRequired)
		{
			// BeginInvoke queues the call without waiting, and SetStatus checks its conditions
			// again on the UI thread.
			StatusDisplay.toolStrip.BeginInvoke(new MethodInvoker(() => StatusDisplay.SetStatus(status)));
			return;
		}
		else
		{
			StatusDisplay.SetStatus(status);
		}
	}

	public static string GetStatus()
	{
		// Reads the label itself, so Attach must have run first.
		return StatusDisplay.statusLabel.Text;
	}
}
