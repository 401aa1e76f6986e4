using System;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    /// <summary>
    /// The load of the delivery address page: the footer's submit saves the product XML. The
    /// first request takes what to edit from the query: type ("type" for a delivery type, "addr"
    /// for a delivery address template) and id (blank to create one), and shows the record's
    /// name, description and product XML when an id is given.
    /// </summary>
    public partial class Admin_DeliveryAddress
    {
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            AdminFooter1.submit += AdminFooter1_submit;

            if (!IsPostBack)
            {
                hidType.Value = Request.QueryString["type"] ?? string.Empty;
                hidID.Value = Request.QueryString["id"] ?? string.Empty;

                if (hidID.Value != string.Empty)
                {
                    if (hidType.Value == "type")
                    {
                        BindType();
                    }
                    else if (hidType.Value == "addr")
                    {
                        BindAddress();
                    }
                }
            }
        }
    }
}
