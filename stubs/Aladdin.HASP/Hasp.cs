// Stand-in for the hardware licence key library (Aladdin.HASP), written from its callers
// (LicenseManager.CheckHaspFeature, ReliabilityWorkbench/Dll/DataSet.cs). No key is ever found:
// every login is refused.
namespace Aladdin.HASP
{
    public enum HaspStatus
    {
        StatusOk,
        KeyNotFound
    }

    /// <summary>
    /// One feature of the hardware key. This machine has no key, so Login never succeeds.
    /// </summary>
    public class Hasp
    {
        private readonly int feature;

        public Hasp(int feature)
        {
            this.feature = feature;
        }

        public HaspStatus Login()
        {
            return HaspStatus.KeyNotFound;
        }
    }
}
