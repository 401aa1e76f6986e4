/*
 * Admin page that defines no behaviour of its own. It only sets the base page's AllowHosts and
 * AllowPortalAdmins flags after base.OnInit runs.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Telerik.Web.UI;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Skyline.BusinessLayer;

public partial class Admin_ChiliUsers : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{
  protected override void OnInit(EventArgs e)
  {
    base.OnInit(e);
    AllowHosts = true;
    AllowPortalAdmins = true;
  }
}
