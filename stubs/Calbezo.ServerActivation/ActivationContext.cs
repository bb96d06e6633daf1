// Stand-in for the licence client of the maker's activation library (Calbezo.ServerActivation),
// written from its callers (Program.cs, LicenseManager, ReliabilityWorkbench/Dll/DataSet.cs,
// AppActivation/*). It stands for the licence server and this machine's trusted storage as well:
// they hold no licence, so every feature is refused and every activation, return, repair and
// borrow request fails with a message. It lives in the global namespace so that the name
// ActivationContext binds here and not to System.ActivationContext.
using System;
using System.Collections.Generic;
using Calbezo.ServerActivation.Activation;

internal class ActivationContext
{
    private List<ActivationContext.Feature> features = new List<ActivationContext.Feature>();

    /// <summary>
    /// Start-up set-up of the licence library; the stand-in has nothing to set up.
    /// </summary>
    public static void InitialiseUMN3()
    {
    }

    /// <summary>
    /// Set-up before a session: 0 uses the licensing service, 1 works without it. The stand-in
    /// answers the same either way.
    /// </summary>
    public static void ZSDITEX(int mode)
    {
    }

    /// <summary>
    /// Tear-down after the last session was released.
    /// </summary>
    public static void ZSDCT()
    {
    }

    /// <summary>
    /// The features named in the last Connect, with their state.
    /// </summary>
    public List<ActivationContext.Feature> Features
    {
        get { return this.features; }
    }

    /// <summary>
    /// A silent session reports failures only through its feature states; the stand-in never
    /// shows anything itself.
    /// </summary>
    public void SetSilent(bool silent)
    {
    }

    /// <summary>
    /// Opens the session at location (a licence server, or "" for this machine's trusted storage)
    /// and describes the features that may be checked out. Every feature starts unchecked.
    /// </summary>
    public bool Connect(string location, string version, IntPtr parentWindow, List<LicenseFeatureCatalog.FeatureEntry> entries)
    {
        this.features.Clear();
        foreach (LicenseFeatureCatalog.FeatureEntry entry in entries)
        {
            this.features.Add(new ActivationContext.Feature(entry));
        }
        return true;
    }

    /// <summary>
    /// Asks the server (or the trusted storage) for the named features. No licence is held, so
    /// each one is denied.
    /// </summary>
    public void CheckoutFeatures(List<string> codes)
    {
        foreach (string code in codes)
        {
            ActivationContext.Feature feature = this.FindFeature(code);
            if (feature != null)
            {
                feature.Status.Value = ActivationContext.FeatureStatus.State.Denied;
            }
        }
    }

    /// <summary>
    /// Reads the state of every feature again; after this each status is valid.
    /// </summary>
    public void RefreshStatus()
    {
        foreach (ActivationContext.Feature feature in this.features)
        {
            if (feature.Status.Value == ActivationContext.FeatureStatus.State.Unknown)
            {
                feature.Status.Value = ActivationContext.FeatureStatus.State.NotCheckedOut;
            }
            feature.Status.Valid = true;
        }
    }

    public ActivationContext.FeatureStatus.State GetFeatureState(string code)
    {
        ActivationContext.Feature feature = this.FindFeature(code);
        if (feature == null)
        {
            return ActivationContext.FeatureStatus.State.Unknown;
        }
        return feature.Status.Value;
    }

    /// <summary>
    /// Gives back whatever the session checked out and closes it.
    /// </summary>
    public void Release()
    {
        this.features.Clear();
    }

    /// <summary>
    /// The number of licences borrowed from a server and held on this machine: none.
    /// </summary>
    public static int GetBorrowedLicenseCount()
    {
        return 0;
    }

    /// <summary>
    /// Borrows the server's licence until the given date. The server has none to lend.
    /// </summary>
    public static bool BorrowLicense(string serverSpec, DateTime until, out string message)
    {
        message = ActivationContext.Refusal("Borrow from " + serverSpec, "the license server has no license to lend");
        return false;
    }

    /// <summary>
    /// Returns a borrowed licence to its server. None is borrowed.
    /// </summary>
    public static bool ReturnBorrowedLicense(string serverSpec, out string message)
    {
        message = ActivationContext.Refusal("Return to " + serverSpec, "no borrowed license is held on this computer");
        return false;
    }

    /// <summary>
    /// Lists the licences in the trusted storage: there are none.
    /// </summary>
    public static string GetTrustedStorageStatus(TrustedStorageMode store)
    {
        return "Trusted storage (" + store.ToString() + "): no licenses found.";
    }

    /// <summary>
    /// Sends an activation, return or repair request (by web, file or short code) for the
    /// trusted storage. The activation server refuses every request.
    /// </summary>
    public static bool SendRequest(string operation, string detail, TrustedStorageMode store, out string message)
    {
        if (detail.Length == 0)
        {
            message = ActivationContext.Refusal(operation, "nothing was entered");
        }
        else
        {
            message = ActivationContext.Refusal(operation, "the activation server refused the request; no license is available for " + detail);
        }
        return false;
    }

    private static string Refusal(string operation, string reason)
    {
        return operation + " failed: " + reason + ".\r\n";
    }

    private ActivationContext.Feature FindFeature(string code)
    {
        foreach (ActivationContext.Feature feature in this.features)
        {
            if (feature.Entry.Code == code)
            {
                return feature;
            }
        }
        return null;
    }

    public class Feature
    {
        public LicenseFeatureCatalog.FeatureEntry Entry;

        public ActivationContext.FeatureStatus Status = new ActivationContext.FeatureStatus();

        public Feature(LicenseFeatureCatalog.FeatureEntry entry)
        {
            this.Entry = entry;
        }
    }

    public class FeatureStatus
    {
        public ActivationContext.FeatureStatus.State Value;

        public bool Valid;

        public bool IsValid()
        {
            return this.Valid;
        }

        public enum State
        {
            Unknown,
            Available,
            NotCheckedOut,
            Denied
        }
    }
}
