/*
 * Admin page code that adds no behaviour of its own to AdminBasePage: it gives typed access to the
 * profile, the application instance and the master page, and in OnInit sets AllowHosts after the
 * base initialisation has run.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System.Web.Security;
    using System.Web.SessionState;

    using ASP;
    using DataLayer.EntityClasses;
    using EntityFramework;
    using Helpers.PrintStations;
    using HelperClasses;
    using System.Data.SqlClient;
    using System.IdentityModel.Selectors;
    using System.Runtime.Remoting.Messaging;
    using System.Web.Profile;
    using BusinessLayer;
    using Library.UrlEncryption;
    using LLBLGen.DatabaseSpecific;

    public partial class Admin_PrintStationGroups : Admin.AdminBasePage, IRequiresSessionState
    {
        protected new global::ProfileCommon Profile { get { return (global::ProfileCommon)Context.Profile; } }
        protected new global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        /// <summary>
        /// Each accessor hides the base member with new and casts it, so a mismatched runtime type
        /// throws InvalidCastException on first use rather than at compile time.
        /// </summary>
        public new Skyline.Web.Pages.MasterPage Master
        {
            get { return (Skyline.Web.Pages.MasterPage)base.Master; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
        }

    }
}
