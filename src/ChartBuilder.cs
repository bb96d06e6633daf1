/// <summary>
/// Snapshots the current project's prediction blocks, duration kind and report zoom when
/// constructed, so that Restore can write them back later. Restore walks the project's current
/// block count, so that count must not exceed the number of blocks captured.
/// </summary>
internal class ChartBuilder
{
	public RbdBlock[] Blocks;

	public CodeRegistry.DurationKind Duration;

	public double Value;

	public ChartBuilder()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		this.Blocks = new RbdBlock[project.PdBlockCount()];
		for (int i = 0; i < project.PdBlockCount(); i++)
		{
			RbdBlock block = project.GetPdBlock(i);
			this.Blocks[i] = new RbdBlock("");
			this.Blocks[i].CopyFrom(block, true);
			// UniqueKey is assigned explicitly alongside CopyFrom, both here and in Restore.
			this.Blocks[i].UniqueKey = block.UniqueKey;
		}
		this.Duration = project.DurationKind;
		this.Value = project.ReportZoom;
	}

	public void Restore()
	{
		FaultTreeModel project = StartupManager.GetCurrentProject();
		for (int i = 0; i < project.PdBlockCount(); i++)
		{
			RbdBlock block = project.GetPdBlock(i);
			block.CopyFrom(this.Blocks[i], true);
			block.UniqueKey = this.Blocks[i].UniqueKey;
		}
		project.DurationKind = this.Duration;
		project.ReportZoom = this.Value;
	}
}
