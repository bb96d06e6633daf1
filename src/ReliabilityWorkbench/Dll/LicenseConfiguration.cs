/*
 * Carries the settings for license checkout: a license kind from LicenseSettings, a location
 * string, and fourteen boolean checkout flags. An instance is created either from kind and
 * location alone or with every flag given explicitly, and CopyFrom replaces all of an existing
 * instance's values with those of another instance.
 */
namespace ReliabilityWorkbench.Dll
{
    public class LicenseConfiguration
    {
        internal LicenseSettings.LicenseType LicenseKind;
        internal string LicenseLocation;
        /// <summary>
        /// These flags start false and are set only by the full constructor, CopyFrom or direct
        /// assignment from within the assembly.
        /// </summary>
        internal bool CheckoutRBDLicense, CheckoutFTPLicense, CheckoutFMECALicense;
        internal bool CheckoutTelcordiaPredictionLicense;
        internal bool CheckoutMil217PredictionLicense;
        internal bool CheckoutNSWCPredictionLicense;
        internal bool CheckoutIECTR62380PredictionLicense;
        internal bool CheckoutGJBPredictionLicense;
        internal bool Checkout217PlusPredictionLicense;
        internal bool CheckoutSN29500PredictionLicense;
        internal bool CheckoutFidesPredictionLicense;
        internal bool CheckoutAllocationLicense;
        internal bool CheckoutGrowthLicense;
        internal bool CheckoutEnterpriseLicense;

        /// <summary>
        /// Sets only the kind and location; every checkout flag keeps its default of false.
        /// </summary>
        public LicenseConfiguration(LicenseSettings.LicenseType licenseType, string licenseLocation)
        {
            this.LicenseKind = licenseType;
            this.LicenseLocation = licenseLocation;
        }

        /// <summary>
        /// Positional callers must follow this parameter order, in which the allocation, growth and
        /// enterprise flags come before the prediction flags, unlike the order the fields are
        /// declared in.
        /// </summary>
        public LicenseConfiguration(LicenseSettings.LicenseType licenseType, string licenseLocation, 
                                    bool checkoutRBDLicense, bool checkoutFTPLicense, bool checkoutFMECALicense,
                                    bool checkoutAllocationLicense,
                                    bool checkoutGrowthLicense,
                                    bool checkoutEnterpriseLicense,
                                    bool checkoutTelcordiaPredictionLicense,
                                    bool checkoutMil217PredictionLicense,
                                    bool checkoutNSWCPredictionLicense,
                                    bool checkoutIECTR62380PredictionLicense,
                                    bool checkoutGJBPredictionLicense,
                                    bool checkout217PlusPredictionLicense,
                                    bool checkoutSN29500PredictionLicense,
                                    bool checkoutFidesPredictionLicense)
        {
            // Each parameter is assigned to the field of the same name, so the differing order of
            // these assignments does not matter.
            this.LicenseKind = licenseType;
            this.LicenseLocation = licenseLocation;
            this.CheckoutRBDLicense = checkoutRBDLicense;
            this.CheckoutFTPLicense = checkoutFTPLicense;
            this.CheckoutFMECALicense = checkoutFMECALicense;
            this.CheckoutTelcordiaPredictionLicense = checkoutTelcordiaPredictionLicense;
            this.CheckoutMil217PredictionLicense = checkoutMil217PredictionLicense;
            this.CheckoutNSWCPredictionLicense = checkoutNSWCPredictionLicense;
            this.CheckoutIECTR62380PredictionLicense = checkoutIECTR62380PredictionLicense;
            this.CheckoutGJBPredictionLicense = checkoutGJBPredictionLicense;
            this.Checkout217PlusPredictionLicense = checkout217PlusPredictionLicense;
            this.CheckoutSN29500PredictionLicense = checkoutSN29500PredictionLicense;
            this.CheckoutFidesPredictionLicense = checkoutFidesPredictionLicense;
            this.CheckoutAllocationLicense = checkoutAllocationLicense;
            this.CheckoutGrowthLicense = checkoutGrowthLicense;
            this.CheckoutEnterpriseLicense = checkoutEnterpriseLicense;
        }

        /// <summary>
        /// Overwrites this instance in place with every field of newConfiguration, so code holding
        /// a reference to this object sees the new settings; a null argument throws
        /// NullReferenceException on the first read.
        /// </summary>
        internal void CopyFrom(LicenseConfiguration newConfiguration)
        {
            // The copy lists each field one by one, so a field added to the class needs a matching
            // line here and in the full constructor or it will be left out of copies.
            this.LicenseKind = newConfiguration.LicenseKind;
            this.LicenseLocation = newConfiguration.LicenseLocation;
            this.CheckoutRBDLicense = newConfiguration.CheckoutRBDLicense;
            this.CheckoutFTPLicense = newConfiguration.CheckoutFTPLicense;
            this.CheckoutFMECALicense = newConfiguration.CheckoutFMECALicense;
            this.CheckoutTelcordiaPredictionLicense = newConfiguration.CheckoutTelcordiaPredictionLicense;
            this.CheckoutMil217PredictionLicense = newConfiguration.CheckoutMil217PredictionLicense;
            this.CheckoutNSWCPredictionLicense = newConfiguration.CheckoutNSWCPredictionLicense;
            this.CheckoutIECTR62380PredictionLicense = newConfiguration.CheckoutIECTR62380PredictionLicense;
            this.CheckoutGJBPredictionLicense = newConfiguration.CheckoutGJBPredictionLicense;
            this.Checkout217PlusPredictionLicense = newConfiguration.Checkout217PlusPredictionLicense;
            this.CheckoutSN29500PredictionLicense = newConfiguration.CheckoutSN29500PredictionLicense;
            this.CheckoutFidesPredictionLicense = newConfiguration.CheckoutFidesPredictionLicense;
            this.CheckoutAllocationLicense = newConfiguration.CheckoutAllocationLicense;
            this.CheckoutGrowthLicense = newConfiguration.CheckoutGrowthLicense;
            this.CheckoutEnterpriseLicense = newConfiguration.CheckoutEnterpriseLicense;
        }
    }
}
