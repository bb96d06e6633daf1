/*
 * Holds the data of one tree entry: label, comment, position, column indices, 24 text slots, and
 * lists of outputs, component references, condition references and child references. CopyFrom
 * replaces this node's content with another node's content and rebuilds each list from fresh
 * entries. The scale methods look up weights and durations in a FaultTreeModel through the
 * reference indices and turn their totals into correction factors. Each factor is 1 when its flag
 * is off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal class EventNode2
{
	public EventNode2(string label)
	{
		this.Label = label;
		this.TreeNode = null;
		this.Index = -1;
		// Column slots start at -1, the same value used for an unset Index.
		this.ColumnIndices = new int[StartupManager.DefaultRetryCount];
		for (int i = 0; i < StartupManager.DefaultRetryCount; i++)
		{
			this.ColumnIndices[i] = -1;
		}
		for (int j = 0; j < 24; j++)
		{
			this.Texts[j] = "";
		}
		this.Comment = "";
		this.Attributes = new SearchState();
		this.Reference = "";
		// Each node gets its own identifier, and CopyFrom leaves it unchanged, so a copy keeps the
		// identifier it was created with.
		this.Identifier = ValueConverter.NewId();
	}

	/// <summary>
	/// Copies the data fields and deep-copies the four lists, so the two nodes share no list items.
	/// Identifier, TreeNode, Kind and Level are not copied.
	/// </summary>
	public void CopyFrom(EventNode2 other)
	{
		this.Label = other.Label;
		this.Comment = other.Comment;
		this.Index = other.Index;
		for (int i = 0; i < StartupManager.DefaultRetryCount; i++)
		{
			this.ColumnIndices[i] = other.ColumnIndices[i];
		}
		for (int j = 0; j < 24; j++)
		{
			this.Texts[j] = other.Texts[j];
		}
		this.Reference = other.Reference;
		this.Category = other.Category;
		this.Value = other.Value;
		this.Attributes.CopyFrom(other.Attributes);
		this.ApplyScaling = other.ApplyScaling;
		this.ApplyInverseScaling = other.ApplyInverseScaling;
		this.Sequence = other.Sequence;
		this.IsEnabled = other.IsEnabled;
		this.Outputs.Clear();
		for (int k = 0; k < other.Outputs.Count; k++)
		{
			int index = this.AddOutput();
			NodeOutput output = this.Outputs[index];
			output.CopyFrom(other.Outputs[k]);
		}
		this.ComponentRefs.Clear();
		for (int l = 0; l < other.ComponentRefs.Count; l++)
		{
			int index2 = this.AddComponentRef();
			ComponentRef componentRef = this.ComponentRefs[index2];
			componentRef.CopyFrom(other.ComponentRefs[l]);
		}
		this.ConditionRefs.Clear();
		for (int m = 0; m < other.ConditionRefs.Count; m++)
		{
			ConditionRef conditionRef = new ConditionRef();
			conditionRef.CopyFrom(other.ConditionRefs[m]);
			this.ConditionRefs.Add(conditionRef);
		}
		this.ChildRefs.Clear();
		for (int n = 0; n < other.ChildRefs.Count; n++)
		{
			ChildRef childRef = new ChildRef();
			childRef.CopyFrom(other.ChildRefs[n]);
			this.ChildRefs.Add(childRef);
		}
	}

	/// <summary>
	/// Adds up the weight of each component reference whose Index is not -1. If none qualifies,
	/// including when the list is empty, it returns the model's SyncLatency, which makes
	/// GetComponentScale yield 1.
	/// </summary>
	public double ComputeComponentTotal(FaultTreeModel model)
	{
		bool flag = false;
		double num = 0.0;
		for (int i = 0; i < this.ComponentRefs.Count; i++)
		{
			if (this.ComponentRefs[i].Index != -1)
			{
				ReportItem item = model.GetSsaPhase(this.ComponentRefs[i].Index);
				num += item.weight;
				flag = true;
			}
		}
		if (!flag)
		{
			num = model.SyncLatency;
		}
		return num;
	}

	public double GetComponentScale(FaultTreeModel model)
	{
		double result = 1.0;
		if (!this.ApplyScaling)
		{
			return result;
		}
		double num = this.ComputeComponentTotal(model);
		// Example: weights 2 and 3 give a total of 5, and with SyncLatency 10 the factor is 10 / 5
		// = 2. A total of zero or less keeps the factor at 1 and avoids dividing by zero.
		if (num > 0.0 && num != model.SyncLatency)
		{
			result = model.SyncLatency / num;
		}
		return result;
	}

	/// <summary>
	/// Adds up the durations of condition references whose Index is not -1. With none the total is
	/// 1, and any sum above 1 is clamped to 1.
	/// </summary>
	public double ComputeConditionTotal(FaultTreeModel model)
	{
		bool flag = false;
		double num = 0.0;
		for (int i = 0; i < this.ConditionRefs.Count; i++)
		{
			if (this.ConditionRefs[i].Index != -1)
			{
				ScalarItem item = model.GetSsaEnvironment(this.ConditionRefs[i].Index);
				num += item.Duration;
				flag = true;
			}
		}
		if (!flag)
		{
			num = 1.0;
		}
		if (num > 1.0)
		{
			num = 1.0;
		}
		return num;
	}

	public double GetConditionScale(FaultTreeModel model)
	{
		double result = 1.0;
		if (!this.ApplyInverseScaling)
		{
			return result;
		}
		double num = this.ComputeConditionTotal(model);
		// Example: durations 0.2 and 0.3 give 0.5, so the factor is 1 / 0.5 = 2. Since the total
		// is at most 1, the factor is never below 1.
		if (num > 0.0 && num != 1.0)
		{
			result = 1.0 / num;
		}
		return result;
	}

	/// <summary>
	/// Each Add method appends an empty entry and returns its list index, which CopyFrom uses to
	/// fill the entry it just added.
	/// </summary>
	public int AddChildRef()
	{
		this.ChildRefs.Add(new ChildRef());
		return this.ChildRefs.Count - 1;
	}

	public int AddComponentRef()
	{
		this.ComponentRefs.Add(new ComponentRef());
		return this.ComponentRefs.Count - 1;
	}

	public int AddConditionRef()
	{
		this.ConditionRefs.Add(new ConditionRef());
		return this.ConditionRefs.Count - 1;
	}

	public int AddOutput()
	{
		this.Outputs.Add(new NodeOutput());
		return this.Outputs.Count - 1;
	}

	public bool IsValid()
	{
		return ProjectDataManager.ValidateFailure(this);
	}

	public string Label;

	public string Comment;

	public int Index;

	public int[] ColumnIndices;

	public string Reference;

	public string Identifier;

	public int Category;

	public int Sequence;

	public SearchState Attributes;

	public bool ApplyScaling;

	public bool ApplyInverseScaling;

	public double Value;

	public List<NodeOutput> Outputs = new List<NodeOutput>();

	public List<ComponentRef> ComponentRefs = new List<ComponentRef>();

	public List<ConditionRef> ConditionRefs = new List<ConditionRef>();

	public List<ChildRef> ChildRefs = new List<ChildRef>();

	public TreeNode TreeNode;

	public bool IsEnabled;

	public FaultTreeModel.ItemKind Kind;

	public int Level;

	public string[] Texts = new string[24];
}
