/*
 * Shows an order's pricing summary in a grid with translated captions. On the first request it
 * fills the priority, delivery and total labels and takes the balance caption from the portal's
 * license details. It also sets the insufficient-funds text. The grid rows come from the order
 * details for the order id held in a hidden field, loaded whenever the grid asks for data.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Telerik.Web.UI;
using Telerik.Web.UI.GridExcelBuilder;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.HelperClasses;
using Zalrivex.Skyline.EntityLayer;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages;
using Website = Zalrivex.Skyline.Translations.Website;

public partial class pharos_Default : BasePage
{

    #region "Properties"

    protected ProfileCommon Profile
    {
        get { return (ProfileCommon)this.Context.Profile; }
    }

    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)this.Context.ApplicationInstance; }
    }

    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get
        {
            return (Zalrivex.Skyline.Web.Pages.MasterPage)Page.Master;
        }
    }

    #endregion

    #region "Events"
   
    protected override void Page_Load(object sender, EventArgs e)
    {
        base.Page_Load(sender, e);
        // This is subscribed on every load because a new page instance is created for each
        // request.
        Master.LanguageHasChanged += this.MasterPage_LanguageChanged;
        if (!Page.IsPostBack)
        {
            CreateUi();

            //get the translations for the order summary
            this.Translate();
           // The license details are looked up per portal through the current context.
           var pharosDetails = ConfigurationManager.GetPharosLicense(this.PortalId, this.GetEfContext());
           
            UxLabelBalance.Text = pharosDetails.CaptionBalance;

            UxlabelInsufficientFunds.Text = "Insufficent funds available";
        }
        
    }

    private void CreateUi()
    {
    }

    private void Translate()
    {
        this.UxLabelPriority.Text = Pricing.Priority;
        this.UxLabelDelivery.Text = Pricing.Delivery;
        this.UxLabelTotal.Text = Website.Total;
    }
    
    /// <summary>
    /// RadGrid raises this whenever it needs data, such as on first binding, paging or sorting. The
    /// hidden order id must therefore already hold a valid Guid, since an empty or malformed value
    /// makes new Guid throw FormatException.
    /// </summary>
    protected void RadGrid1_NeedDataSource(object source, GridNeedDataSourceEventArgs e)
    {
        //order id
        var orderId = new Guid(this.orderIdHidden.Value);

        this.RadGrid1.DataSource = TrackingManager.GetOrderDetails(this.GetEfContext(), orderId);

    }

    #endregion


}
