/*
 * Admin page code for watermarks that offers IsCurrent and IsOwner as public checks, one against
 * the stored watermark id and one against the portal chosen in PortalSelector1. A portal change
 * calls BindWatermarks.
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
    using System.Web.SessionState;

    using ASP;

    using BusinessLayer;
    using Library.UrlEncryption;

    public partial class Admin_Watermarks : Admin.AdminBasePage, IRequiresSessionState
    {
        protected new global::ProfileCommon Profile { get { return (global::ProfileCommon)Context.Profile; } }
        protected new global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }
        private Guid watermark;
        public new Skyline.Web.Pages.MasterPage Master
        {
            get { return (Skyline.Web.Pages.MasterPage)base.Master; }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        private void BindWatermarks()
        {
        }

        public void PortalSelector_SelectionChanged(object sender, Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            BindWatermarks();
        }
        /// <summary>
        /// Plain equality between the given id and the watermark field.
        /// </summary>
        public bool IsCurrent(Guid Id)
        {
            return Id == watermark;
        }
        protected void ConfirmButton1_Click(object sender, CommandEventArgs e)
        {

        }

        /// <summary>
        /// Lifted comparison of nullable Guids: a null id equals the selection only when Selected
        /// is null too, so a null id against a chosen portal gives false.
        /// </summary>
        public bool IsOwner(Guid? id)
        {
            return id == PortalSelector1.Selected;
        }
    }
}
