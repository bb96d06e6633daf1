// Stand-in for the maker's activation library (Calbezo.ServerActivation), written from its callers
// (AppActivation/LicenseActivateForm.cs). Calbezo.ServerActivation.Activation is a namespace of
// the library; the static Activation class that LicenseManagerForm calls is the program's own
// (AppActivation.Activation).
namespace Calbezo.ServerActivation.Activation
{
    /// <summary>
    /// Which trusted storage of this machine a licence operation works on.
    /// </summary>
    public enum TrustedStorageMode
    {
        UserStore
    }
}
