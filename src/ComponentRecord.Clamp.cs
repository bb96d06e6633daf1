/// <summary>
/// The clamp mode a block hands to the basic event made from it when a diagram is converted
/// to a fault tree.
/// </summary>
internal partial class ComponentRecord
{
	public AnalysisState.ClampMode Model;
}
