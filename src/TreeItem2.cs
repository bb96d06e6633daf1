/*
 * Holds one named tree item with its level, order, check state and an optional TreeNode. CopyFrom
 * copies eight fields. MarkCheckedChanged calls the model's ResetState with SearchMode.Full only
 * when the two items' check states differ.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

internal class TreeItem2
{
	public TreeItem2(string name)
	{
		this.Name = name;
		this.Description = "";
		this.Index = -1;
		this.Level = -1;
		this.Node = null;
		this.Identifier = ValueConverter.NewId();
	}

	public void CopyFrom(TreeItem2 other)
	{
		// Identifier, Node, ImageIndex and ItemKind are not copied, so the target keeps its own
		// identifier and tree node.
		this.Name = other.Name;
		this.Index = other.Index;
		this.Description = other.Description;
		this.IsExpanded = other.IsExpanded;
		this.IsVisible = other.IsVisible;
		this.Level = other.Level;
		this.IsChecked = other.IsChecked;
		this.Order = other.Order;
	}

	public bool CanDisplay()
	{
		// Returns the ProjectDataManager.ValidateMilestone result for this item.
		return ProjectDataManager.ValidateMilestone(this);
	}

	public static void MarkCheckedChanged(FaultTreeModel model, TreeItem2 first, TreeItem2 second)
	{
		if (first.IsChecked != second.IsChecked)
		{
			model.ResetState(AnalysisState.SearchMode.Full);
		}
	}

	public string Name;

	public int Index;

	public int Level;

	public string Description;

	public bool IsChecked;

	public int Order;

	public string Identifier;

	public TreeNode Node;

	public bool IsExpanded;

	public bool IsVisible;

	public int ImageIndex;

	public FaultTreeModel.ItemKind ItemKind;
}
