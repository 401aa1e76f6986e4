using System;
using System.Drawing;
using System.Windows.Forms;
using Zalrivex.Skyline.CostManager.Ui;

namespace Zalrivex.Skyline.CostManager
{
    /// <summary>
    /// CostManager's start, and what the signed-in session shares: the portal's pricing service,
    /// the portal, and what the login found out about the user and the server.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The PricingService of the portal signed in to (set by CtrlLogin).
        /// </summary>
        public static PricingService.PricingService WebService;
        public static Guid PortalId;
        public static string PortalUrl;

        /// <summary>
        /// True when all portals share the global products (the server's CheckGloalProducts).
        /// </summary>
        public static bool GlobalProducts;

        /// <summary>
        /// True when the signed-in user is a host or administrator.
        /// </summary>
        public static bool GlobalUser;

        /// <summary>
        /// True when the server's version is this tool's version.
        /// </summary>
        public static bool VersionOk;

        public static Color AlternateRowColour;

        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
