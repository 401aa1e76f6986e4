/*
 * Shows the details of one order in a Telerik grid, with translated labels and a balance caption
 * taken from the portal's licence record. Page_Load runs the base page load and attaches the
 * master's language-change handler. On the first load it also fills the labels and reads the
 * licence. The grid later pulls its rows through NeedDataSource, using the order id held in a
 * hidden field.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Objects;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.EntityLayer.CollectionClasses;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.EntityLayer.EntityClasses;
using Zalrivex.Skyline.EntityLayer.FactoryClasses;
using Zalrivex.Skyline.EntityLayer.TypedListClasses;

using Telerik.Web.UI;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Controls;

using SD.LLBLGen.Pro.ORMSupportClasses;
using System.Data.OleDb;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.FactoryClasses;
using Zalrivex.Skyline.EntityLayer.RelationClasses;
using Zalrivex.Skyline.Web.HttpTest;

public partial class pharos_Default : BasePage
{


    /// <summary>
    /// Direct cast of the context profile to the generated type, so a profile of any other type
    /// raises InvalidCastException.
    /// </summary>
    protected new ProfileCommon Profile
    {
        get { return (ProfileCommon)this.Context.Profile; }
    }

    protected new ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Exposes the master as the Skyline MasterPage so its LanguageHasChanged event is reachable;
    /// the cast throws if the page runs under another master type.
    /// </summary>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
    }
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // Attached on every request, postbacks included, because each request builds a new page
        // object.
        Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

        if (!Page.IsPostBack)
        {
            CreateUi();
            Translate();

            // Reads the licence for the current portal through the page's EF context; only its
            // balance caption reaches the page here.
            var pharos = ConfigurationManager.GetPharosLicense(PortalId, GetEfContext());
            var balUrl = pharos.Url;
            var siteCode = pharos.SiteCode;
            var authBank = pharos.AuthBank;
            var billBank = pharos.BillBank;
            var chargingModel  = pharos.ChargingModel;

            UxLabelBalance.Text = pharos.CaptionBalance;
            UxlabelInsufficientFunds.Text = "Insufficent funds available";
        }
    }
    private void CreateUi()
    {



    }
    private void Translate()
    {
        UxLabelPriority.Text = Pricing.Priority;
        UxLabelDelivery.Text = Pricing.Delivery;
        UxLabelTotal.Text = Website.Total;
    }

    /// <summary>
    /// Telerik raises this whenever the grid needs rows, for example on first bind, paging or
    /// Rebind. new Guid throws FormatException when the hidden value is empty or not a GUID.
    /// </summary>
    protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        Guid orderId = new Guid(orderIdHidden.Value);
        RadGrid1.DataSource = TrackingManager.GetOrderDetails(GetEfContext(), orderId);
    }// RadGrid1_NeedDataSource



}
