/*
 * Renders an eight-step checkout breadcrumb and marks each step as previous, current or next
 * relative to the page being viewed. On load it always hides the payment step, hides the delivery
 * and account steps when portal configuration says "false", and sets translated captions. On the
 * first request it compares each link's NavigateUrl with the current page path to find the current
 * step. Links after the current step lose their URL, and the first link gets query parameters that
 * lead back to product choice. DocumentId must be set before load for that link, and NextURL
 * supplies the target of the next-button redirect.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Translations;

namespace Zalrivex.Skyline.Web.Controls
{
    /// <summary>
    /// Breadcrumb of the checkout steps.
    /// </summary>
    public class AddToBasketHeader : ControlBase
    {
        /// <summary>
        /// Holds the next URL read by NextURL and nextHyperLink_Click.
        /// </summary>
        protected Urls ControlUrls = new Urls();
        private Guid documentId;

        protected HtmlGenericControl breadcrumbimage1;
        protected HtmlGenericControl breadcrumbimage2;
        protected HtmlGenericControl breadcrumbimage3;
        protected HtmlGenericControl breadcrumbimage4;
        protected HtmlGenericControl breadcrumbimage5;
        protected HtmlGenericControl breadcrumbimage6;
        protected HtmlGenericControl breadcrumbimage7;
        protected HtmlGenericControl breadcrumbimage8;
        protected HyperLink breadcrumblink1;
        protected HyperLink breadcrumblink2;
        protected HyperLink breadcrumblink3;
        protected HyperLink breadcrumblink4;
        protected HyperLink breadcrumblink5;
        protected HyperLink breadcrumblink6;
        protected HyperLink breadcrumblink7;
        protected HyperLink breadcrumblink8;

        /// <summary>
        /// Page load, sets the breadcrumb texts and marks the current, previous and next steps
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Page_Load(object sender, EventArgs e)
        {
            // Step number as a one-character string; "0" means no link has matched the current
            // page yet.
            string currentStep = "0";
            base.Page_Load(sender, e);

            //This if statement is the ability to make the delivery type not appear

            if (ConfigurationManager.GetValue("CheckOut.ShowDeliveryTypePage",PortalId).ToLower() == "false")
            {
                breadcrumblink5.Visible = false;
            }


            // Only the value "false", in any case, hides the account step.
            if (ConfigurationManager.GetValue("Accounts.showAccountsScreen", PortalId).ToLower() == "false")
            {
                breadcrumblink7.Visible = false;
            }
            // Hidden links are still visited by the step loop below, so their images get classes
            // like every other step.
            breadcrumblink6.Visible = false;

            this.breadcrumblink1.Text = Common.DocumentType;
            this.breadcrumblink2.Text = Common.ProductOptions;
            this.breadcrumblink3.Text = Common.Basket;
            this.breadcrumblink4.Text = Common.Address;
            this.breadcrumblink5.Text = Common.Shipping;
            this.breadcrumblink6.Text = Common.Payment;
            this.breadcrumblink7.Text = Common.Account;
            this.breadcrumblink8.Text = Common.Confirm;

            if (!Page.IsPostBack)
            {
                string ShowDeliveryTypes  = ConfigurationManager.GetValue("CheckOut.ShowDeliveryTypePage", PortalId).ToLower();
                if (ShowDeliveryTypes == "false")
                {
                    breadcrumblink5.Visible = false;
                }

                string ShowAccountTypes = ConfigurationManager.GetValue("Accounts.showAccountsScreen", PortalId).ToLower();
                if (ShowAccountTypes == "false")
                {
                    breadcrumblink7.Visible = false;
                }

                #region Breadcrumb

                
                    // Relies on the links being direct children in step order. Links before the
                    // matching one still see currentStep "0" and are marked as previous. Each step
                    // number is the last character of the ID, so the scheme holds for at most nine
                    // steps. Each link needs a breadcrumbimage control with the same number, or
                    // the cast result is null.
                    foreach (Control c in this.Controls)
                    {
                        if (c.GetType() == typeof (HyperLink))
                        {
                            HyperLink hl;
                            hl = (HyperLink) c;
                            // Takes the path from its last slash, so "/a/basket.aspx" gives
                            // "/basket.aspx". That value is then matched as a substring of each
                            // link URL.
                            string currentPage = Request.Url.AbsolutePath.ToLower().Substring(Request.Url.AbsolutePath.ToLower().LastIndexOf("/"));
                            if (hl.ID.StartsWith("breadcrumblink"))
                            {
                                if (hl.NavigateUrl.ToLower().Contains(currentPage))
                                {
                                    // A match on breadcrumblink3 sets currentStep to "3". The link
                                    // loses its URL so the current step renders as plain text.
                                    currentStep = hl.ID.Substring(hl.ID.Length - 1, 1);
                                    hl.CssClass = "breadCrumbCurrent";
                                    hl.NavigateUrl = string.Empty;
                                    HtmlGenericControl hgc =
                                        (HtmlGenericControl) this.FindControl("breadcrumbimage" + currentStep);
                                    hgc.Attributes.Add("class", "divTrolleyCurrent");
                                }
                                else
                                {
                                    string breadCrumbAttributeNumber = hl.ID.Substring(hl.ID.Length - 1, 1);
                                    // Until the current page is found, every link counts as a
                                    // previous step.
                                    if (currentStep == "0")
                                    {
                                        hl.CssClass = "breadCrumbLast";
                                        HtmlGenericControl hgc =
                                            (HtmlGenericControl) (FindControl("breadcrumbimage" + breadCrumbAttributeNumber));
                                        hgc.Attributes.Add("class", "divTrolleyLast");
                                    }
                                    else if (Convert.ToInt32(breadCrumbAttributeNumber) < Convert.ToInt32(currentStep))
                                    {
                                        hl.CssClass = "breadCrumbLast";
                                        HtmlGenericControl hgc =
                                            (HtmlGenericControl)(FindControl("breadcrumbimage" + breadCrumbAttributeNumber));
                                        hgc.Attributes.Add("class", "divTrolleyLast");
                                    }
                                    else if (Convert.ToInt32(breadCrumbAttributeNumber) > Convert.ToInt32(currentStep))
                                    {
                                        // A later step renders without a URL, so it cannot be
                                        // followed.
                                        hl.CssClass = "breadCrumbNext";
                                        hl.NavigateUrl = string.Empty;
                                        HtmlGenericControl hgc =
                                            (HtmlGenericControl)
                                            (FindControl("breadcrumbimage" + breadCrumbAttributeNumber));
                                        hgc.Attributes.Add("class", "divTrolleyNext");
                                    }
                                }
                            }
                        }
                    }
                
                #endregion Breadcrumb
                // Runs only while the first step still has a URL. A non-empty iid query value
                // removes that URL instead.
                if (breadcrumblink1.NavigateUrl != string.Empty)
                {
                    if (Request.QueryString["iid"] != null && Request.QueryString["iid"]!=string.Empty)
                    {
                        breadcrumblink1.NavigateUrl = string.Empty;
                    }
                    else
                    {
                        // With an n value the link carries pc, pg and n. Otherwise it carries this
                        // control's DocumentId as did, giving for example "?did=" followed by the
                        // id, then "&pg=2&ChangeProduct=true".
                        if (Request.QueryString["n"] != null)
                        {
                            breadcrumblink1.NavigateUrl = breadcrumblink1.NavigateUrl + "?pc=y&pg=" +
                                                          Request.QueryString["pg"] + "&n=" + Request.QueryString["n"]  + "&ChangeProduct=true";
                        }
                        else
                        {
                            breadcrumblink1.NavigateUrl = breadcrumblink1.NavigateUrl + "?did=" + DocumentId + "&pg=" +
                                                          Request.QueryString["pg"] + "&ChangeProduct=true";
                        }

                    }
                }
            }
        }

        public string NextURL
        {
            get { return ControlUrls.nextURL; }
            set { this.ControlUrls.nextURL = value; }
        }

        public Guid DocumentId
        {
            get { return documentId; }
            set { documentId = value; }
        }

        protected void nextHyperLink_Click(object sender, EventArgs e)
        {
            // Redirects to whatever NextURL was last set to.
            Page.Response.Redirect(ControlUrls.nextURL);
        }

        public void TranslateControls(Guid PortalID, int PageID, string culture)
        {

        }


        public void GetControlDetails(TranslatableControlsCollection list)
        {

        }

    
        /// <summary>
        /// This class is used just to easily pass URL values through this control
        /// </summary> 
        protected class Urls
        {
            public string backURL;
            public string nextURL;
        }
    }
}
