/*
 * A bare ASP.NET page that exposes the request's profile and application object under their
 * generated types and does nothing on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityLayer.TypedListClasses;
using Zalrivex.Skyline.BusinessLayer;


public partial class IsolatedStorage : System.Web.UI.Page
{       
    #region Page_Load

    /// <summary>
    /// Direct cast, so a profile of another type raises InvalidCastException.
    /// </summary>
    protected new ProfileCommon Profile
    {
        get { return (ProfileCommon)this.Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    protected void Page_Load(object sender, EventArgs e)
    {
     
    }

    #endregion    

}
