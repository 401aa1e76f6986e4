/*
 * Admin page code-behind whose only logic turns on the AllowHosts flag from AdminBasePage once the
 * base initialisation has run.
 */
using System;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.Web.Pages.Admin;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    public partial class Admin_PrintStationGroups : AdminBasePage
    {
        #region Overrides
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            this.AllowHosts = true;
        }
        #endregion
    }
}
