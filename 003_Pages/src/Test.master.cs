/*
 * Master page class with no logic of its own: Page_Load is empty, so everything it renders comes
 * from its markup and from the content pages placed inside it.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Zalrivex.Configuration;
using Zalrivex.ErrorHandling;
using SettingManager = Zalrivex.Configuration.SettingManager;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library.ProgressAndStatusReporting;
using App_Code.DatabaseLayer.HelperClasses;
using App_Code.DatabaseLayer.EntityClasses;
using AccessControls = App_Code.BusinessLayer.AccessControls;
using FileSize = Zalrivex.Skyline.Library.Utilities.FileSize;
using NotificationsManager = App_Code.BusinessLayer.NotificationsManager;
using OrderManager = Zalrivex.Skyline.BusinessLayer.OrderManager;
using PreferenceHelper = App_Code.PreferenceHelper;
using Telerik.Web.UI;
public partial class TestMaster : System.Web.UI.MasterPage
{
    /// <summary>
    /// This handler runs after the content page's own Load event, but it performs no work.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
    }
}
