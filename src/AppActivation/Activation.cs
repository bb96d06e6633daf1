namespace AppActivation
{
    /// <summary>
    /// The program's activation helpers that the licence dialogs call.
    /// </summary>
    internal static class Activation
    {
        /// <summary>
        /// The number of licences borrowed from a licence server and held on this computer; 0 when
        /// there is none.
        /// </summary>
        internal static int IsBorrowedLicense()
        {
            return ActivationContext.GetBorrowedLicenseCount();
        }
    }
}
