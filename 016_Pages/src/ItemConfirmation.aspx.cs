/*
 * On first load only, shows the OrderNum query value, HTML-encoded, in the order number label.
 */
using System;
using System.Web;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.Web.Pages;


    public partial class ItemConfirmation : BasePage {
   
    protected override void Page_Load(object sender, EventArgs e) {
      if (!this.Page.IsPostBack && !string.IsNullOrEmpty(this.Request.QueryString["OrderNum"])) {
        this.OrderNumberLabel.Text = HttpUtility.HtmlEncode(this.Request.QueryString["OrderNum"]);
      }
      }


    }
