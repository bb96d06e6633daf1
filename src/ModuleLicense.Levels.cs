/// <summary>
/// The setter of the enterprise licence level and the restriction names the prediction standards'
/// licence levels (2 to 9) are compared with.
/// </summary>
internal partial class ModuleLicense
{
	public static void SetLicenseLevel1(ModuleLicense.LicenseLevel level)
	{
		ModuleLicense.licenseLevel1 = level;
	}

	/// <summary>
	/// Level 2. No_Restricion is the level every standard starts at, before any licence is found.
	/// </summary>
	public static class TelcordiaRestriction
	{
		public const ModuleLicense.LicenseLevel No_Restricion = ModuleLicense.LicenseLevel.NotActivated;
	}

	/// <summary>
	/// Level 3.
	/// </summary>
	public static class Mil217Restriction
	{
		public const ModuleLicense.LicenseLevel No_Restriction = ModuleLicense.LicenseLevel.NotActivated;
	}

	/// <summary>
	/// Level 4.
	/// </summary>
	public static class Plus217Restriction
	{
		public const ModuleLicense.LicenseLevel No_Restriction = ModuleLicense.LicenseLevel.NotActivated;
	}

	/// <summary>
	/// Level 5.
	/// </summary>
	public static class IecTrRestriction
	{
		public const ModuleLicense.LicenseLevel No_Restriction = ModuleLicense.LicenseLevel.NotActivated;
	}

	/// <summary>
	/// Level 6.
	/// </summary>
	public static class GjbRestriction
	{
		public const ModuleLicense.LicenseLevel No_Restriction = ModuleLicense.LicenseLevel.NotActivated;
	}

	/// <summary>
	/// Level 7.
	/// </summary>
	public static class MechanicalRestriction
	{
		public const ModuleLicense.LicenseLevel No_Restrictions = ModuleLicense.LicenseLevel.NotActivated;
	}

	/// <summary>
	/// Level 8.
	/// </summary>
	public static class Sn29500Restriction
	{
		public const ModuleLicense.LicenseLevel No_Restriction = ModuleLicense.LicenseLevel.NotActivated;
	}

	/// <summary>
	/// Level 9.
	/// </summary>
	public static class FidesRestriction
	{
		public const ModuleLicense.LicenseLevel No_Restrictions = ModuleLicense.LicenseLevel.NotActivated;
	}
}
