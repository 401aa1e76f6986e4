/*
 * A page built on BasePage whose code-behind only exposes the request's profile and application
 * object under their generated types; its Page_Load is empty.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.FactoryClasses;
using Zalrivex.Skyline.EntityLayer.RelationClasses;
using SD.LLBLGen.Pro.ORMSupportClasses;

public partial class ProductDeleted : BasePage
{
    /// <summary>
    /// Public here, unlike the protected wrappers on the other pages, so code outside the page can
    /// read the typed profile; the direct cast throws InvalidCastException for any other profile
    /// type.
    /// </summary>
    public new ProfileCommon Profile
    {
        get { return (ProfileCommon)this.Context.Profile; }
    }

    public new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    #region Page_Load

    protected void Page_Load(object sender, EventArgs e)
    {
       
    }

    #endregion
}
