/*
 * Holds a tree entry's name, order, amount, selection, node and kind, and gives each entry its own
 * SearchState.
 */
using System.Windows.Forms;

internal class TreeEntry3
{
	public string Name;
	public int Order;
	public double Amount;
	public bool IsSelected;
	public TreeNode Node;
	public FaultTreeModel.ItemKind Kind;
	public SearchState Details;

	public TreeEntry3()
	{
		this.Name = "";
		this.Order = 0;
		this.Amount = 0;
		this.IsSelected = false;
		this.Details = new SearchState();
	}
}
