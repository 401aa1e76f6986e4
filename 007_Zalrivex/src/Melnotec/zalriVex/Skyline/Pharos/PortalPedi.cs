// Stand-in for the Pharos Uniprint client (Melnotec.zalriVex.Skyline.Pharos) and the Pharos server
// it talks to: neither is rebuilt here. A portal's Pharos client refuses every call as a server
// that cannot be reached; the callers catch that and show the account as not set up.
namespace Melnotec.zalriVex.Skyline.Pharos
{
    using System;
    using System.Collections.Generic;
    using Zalrivex.Skyline.DatabaseLayer.HelperClasses;

    /// <summary>A Pharos user's account as the checkout shows and charges it.</summary>
    public class UserDetails
    {
        public enum BillingOptions
        {
            Personal,
            CostCentre
        }

        public string ReferId { get; set; }
        public decimal AccountBalance { get; set; }
        public BillingOptions BillingOption { get; set; }
        public bool UsesCostCenters { get; set; }
    }

    /// <summary>The Pharos client of one portal, made from its Pharos settings.</summary>
    public class PortalPedi
    {
        private readonly PharosDetails settings;

        private PortalPedi(PharosDetails settings)
        {
            this.settings = settings;
        }

        public static PortalPedi GetPortalPedi(PharosDetails settings)
        {
            return new PortalPedi(settings);
        }

        public static string CheckPharosSettings(PharosDetails settings)
        {
            throw Unreachable(settings);
        }

        public UserDetails GetUserDetails(string userName)
        {
            throw Unreachable(settings);
        }

        public IList<string> GetUserCategories()
        {
            throw Unreachable(settings);
        }

        public IList<string> GetUserCostCentres(string userName, string category, string filter)
        {
            throw Unreachable(settings);
        }

        public void RecordAndChargeJob(string portalName, string referId, string jobId, decimal amount, string accountCode)
        {
            throw Unreachable(settings);
        }

        private static Exception Unreachable(PharosDetails settings)
        {
            return new InvalidOperationException("The Pharos server " + (settings == null ? string.Empty : settings.Url) + " cannot be reached.");
        }
    }
}
