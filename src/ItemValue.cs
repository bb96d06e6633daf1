/*
 * Pairs an index (default -1) with a value (default 1.0) and an optional tree node.
 */
using System;
using System.Windows.Forms;
internal class ItemValue
{
	public int Index;
	public double Value;
	public TreeNode Node;
	public ItemValue()
	{
		this.Index = -1;
		this.Value = 1.0;
	}
}
