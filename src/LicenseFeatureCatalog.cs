/// <summary>
/// Describes the licence features a session may check out.
/// </summary>
internal class LicenseFeatureCatalog
{
	/// <summary>
	/// One feature: its display name, its code in the licence and the version it is for.
	/// </summary>
	public class FeatureEntry
	{
		public string Name;

		public string Code;

		public string Version;

		public FeatureEntry(string name, string code, string version)
		{
			this.Name = name;
			this.Code = code;
			this.Version = version;
		}
	}
}
