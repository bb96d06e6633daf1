/*
 * Holds one named report entry with text, a weight defaulting to 1.0, notes, a tree node and a
 * per-instance guid, plus copying and validation.
 */
using Calbezo.Reporting;
using ProjectLibraryClient;
using System.Windows.Forms;

internal class ReportItem
{
	public string name;
	public string text;
	public double weight;
	public string notes;
	public string guid;
	public TreeNode node;
	public bool enabled;
	public FaultTreeModel.ItemKind itemKind;
	public int index;
	public ReportItem(string name)
	{
		this.name = name;
		this.node = null;
		this.text = "";
		this.weight = 1.0;
		this.notes = "";
		this.guid = ValueConverter.NewId();
	}
	/// <summary>
	/// Copies content fields only; guid, node, itemKind and index stay with the target.
	/// </summary>
	public void CopyFrom(ReportItem source)
	{
		this.name = source.name;
		this.text = source.text;
		this.weight = source.weight;
		this.notes = source.notes;
		this.enabled = source.enabled;
	}
	public bool IsValid()
	{
		return ProjectDataManager.ValidateInterface(this);
	}
}
