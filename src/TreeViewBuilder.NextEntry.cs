/*
 * Picks the entry beside the selected node in the focused tree view: the next sibling, else the
 * previous one, else the parent. It returns that entry's label, target and kind. MarkDirty only
 * raises the SuppressSelection flag.
 */
using System;
using System.Windows.Forms;
internal partial class TreeViewBuilder
{
    public static void MarkDirty()
    {
        SuppressSelection = true;
    }
    public static ObjectReference FindNextEntry(ObjectSlot slot)
    {
        ObjectReference result = new ObjectReference();
        TreeView treeView  = null;
        // The current project is looked up in the primary view, or in the net view when that view
        // is visible and focused. Other targets use the secondary view. If the chosen view lacks
        // focus, an empty result is returned.
        if (slot.Target == StartupManager.GetCurrentProject())
        {
            if (IsPrimaryFocused())
            {
                treeView = PrimaryTreeView;
            }
            else if (NetTreeView.Visible && IsNetTreeFocused())
            {
                treeView = NetTreeView;
            }
            else
            {
                return result;
            }
        }
        else
        {
            if (!IsSecondaryFocused())
            {
                return result;
            }
            treeView = SecondaryTreeView;
        }
        TreeNode selectedNode = treeView.SelectedNode;
        if (selectedNode == null)
        {
            return result;
        }
        // A root node has no parent, so nothing is returned.
        if (selectedNode.Parent == null)
        {
            return result;
        }
        TreeNode treeNode = null;
        // With siblings A, B and C, selecting B gives C and selecting C gives B. An only child
        // falls back to its parent.
        for (int i = 0; i < selectedNode.Parent.Nodes.Count; i++)
        {
            if (selectedNode.Parent.Nodes[i].IsSelected)
            {
                if (i < selectedNode.Parent.Nodes.Count - 1)
                {
                    treeNode = selectedNode.Parent.Nodes[i + 1];
                }
                else if (i > 0)
                {
                    treeNode = selectedNode.Parent.Nodes[i - 1];
                }
            }
        }
        if (treeNode == null)
        {
            treeNode = selectedNode.Parent;
        }
        if (treeNode != null)
        {
            // Each node's Tag must be an ObjectSlot. An Index of -1 or an empty label leaves the
            // result empty.
            ObjectSlot entry = (ObjectSlot)treeNode.Tag;
            if (entry.Index != -1)
            {
                string label = entry.Target.GetLabel(entry.Kind, entry.Index);
                if (label.Length > 0)
                {
                    result.Name = label;
                    result.Target = entry.Target;
                    result.Kind = entry.Kind;
                }
            }
        }
        return result;
    }
}
