/*
 * Keeps two parallel ArrayLists, one of levels and one of TreeNode references, where one position
 * in both describes one entry. Add appends to both and returns that shared index, and the getters
 * and setters address both lists by it.
 */
using System.Collections;
using System.Windows.Forms;

internal class TreeNodeMap
{
	private ArrayList levels = new ArrayList();
	private ArrayList nodes = new ArrayList();

	public TreeNodeMap()
	{
	}

	public int Add(int level, TreeNode node)
	{
		levels.Add(level);
		nodes.Add(node);
		return nodes.Count - 1;
	}

	public void Clear()
	{
		levels.Clear();
		nodes.Clear();
	}

	public int GetCount()
	{
		return levels.Count;
	}

	public int GetLevel(int index)
	{
		return (int)levels[index];
	}

	public TreeNode GetNode(int index)
	{
		return (TreeNode)nodes[index];
	}

	public void SetNode(int index, TreeNode node)
	{
		nodes[index] = node;
	}

	public void SetLevel(int index, int level)
	{
		levels[index] = level;
	}

	/// <summary>
	/// Copies the node references, not the nodes, so both maps point to the same TreeNode objects;
	/// Depths and Roots are not copied.
	/// </summary>
	public void CopyFrom(TreeNodeMap source)
	{
		levels.Clear();
		nodes.Clear();
		for (int i = 0; i < source.GetCount(); i++)
		{
			Add(source.GetLevel(i), source.GetNode(i));
		}
	}

	public int[] Depths;
	public TreeNode[] Roots;
}
