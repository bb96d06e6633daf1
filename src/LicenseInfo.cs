/// <summary>
/// The product editions, as enterprise licence levels (ModuleLicense.GetLicenseLevel1).
/// </summary>
internal static class LicenseInfo
{
	internal static class Edition
	{
		/// <summary>
		/// The standalone edition has no enterprise licence; every level starts there.
		/// </summary>
		public const ModuleLicense.LicenseLevel Standalone = ModuleLicense.LicenseLevel.NotActivated;
	}
}
