/*
 * Holds an index (default -1) and text (default empty), copied field by field and validated
 * through ProjectDataManager.
 */
using System;

internal class ModelItemData
{
	public int Index;

	public string Text;

	public ModelItemData()
	{
		Index = -1;
		Text = "";
	}

	public void CopyFrom(ModelItemData source)
	{
		Index = source.Index;
		Text = source.Text;
	}

	public bool Validate()
	{
		return ProjectDataManager.ValidateFunctionDocument(this);
	}
}
