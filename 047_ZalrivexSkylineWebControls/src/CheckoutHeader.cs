using System;
using System.Web.UI;

namespace Zalrivex.Skyline.Web.Controls
{
    /// <summary>
    /// Checkout progress trail with eight numbered steps, plus back and next navigation. The target
    /// URLs are kept in control state so that they survive postbacks.
    /// </summary>
    public class CheckoutHeader: ControlBase
    {
        #region Private Fields

        private OnHyperLinkClicked HyperLinkClickedEvent;
        protected System.Web.UI.HtmlControls.HtmlGenericControl breadcrumbimage1;
        protected System.Web.UI.HtmlControls.HtmlGenericControl breadcrumbimage2;
        protected System.Web.UI.HtmlControls.HtmlGenericControl breadcrumbimage3;
        protected System.Web.UI.HtmlControls.HtmlGenericControl breadcrumbimage4;
        protected System.Web.UI.HtmlControls.HtmlGenericControl breadcrumbimage5;
        protected System.Web.UI.HtmlControls.HtmlGenericControl breadcrumbimage6;
        protected System.Web.UI.HtmlControls.HtmlGenericControl breadcrumbimage7;
        protected System.Web.UI.HtmlControls.HtmlGenericControl breadcrumbimage8;
        protected System.Web.UI.WebControls.HyperLink breadcrumblink1;
        protected System.Web.UI.WebControls.HyperLink breadcrumblink2;
        protected System.Web.UI.WebControls.HyperLink breadcrumblink3;
        protected System.Web.UI.WebControls.HyperLink breadcrumblink4;
        protected System.Web.UI.WebControls.HyperLink breadcrumblink5;
        protected System.Web.UI.WebControls.HyperLink breadcrumblink6;
        protected System.Web.UI.WebControls.HyperLink breadcrumblink7;
        protected System.Web.UI.WebControls.HyperLink breadcrumblink8;
        protected Telerik.Web.UI.RadButton backButton;
        protected System.Web.UI.WebControls.Panel backHyperLink;
        #endregion

        #region Protected Types

        /// <summary>
        /// Must stay serializable, because SaveControlState hands this instance to the page's
        /// control state serializer.
        /// </summary>
        [Serializable]
        protected class Urls
        {
            public string backURL;
            public string nextURL;
        }

        #endregion

        #region Protected Fields

        protected Urls ControlUrls = new Urls();

        #endregion

        #region Delegates

        //// <summary>
        /// represents the method that will handle the Next hyperlink clicked event raised by a clickable panel control
        /// </summary>
        public delegate bool OnHyperLinkClicked(object sender, CheckHeaderEventArgs e);

        #endregion

        #region Public Events

        //// <summary>
        /// raised when the Next hyperlink is clicked
        /// </summary>        
        public event OnHyperLinkClicked hyperLinkClicked
        {
            add { HyperLinkClickedEvent += value; }
            remove { HyperLinkClickedEvent -= value; }
        }

        #endregion

        #region Public Properties

        //// <summary>
        /// sets or gets the framework target url to set after clicking the Next button
        /// </summary>
        public string NextURL
        {
            get { return ControlUrls.nextURL; }
            set { ControlUrls.nextURL = value; }
        }

        //// <summary>
        /// sets or gets the framework target url to set after clicking the backward button
        /// </summary>
        public string BackURL
        {
            get { return ControlUrls.backURL; }
            set { ControlUrls.backURL = value; }
        }

        #endregion

        #region Protected Properties

        /// <summary>
        /// gets the user's (visitor's) session Profile instance.
        /// the profile is based on the user's session ID, is shared accross all the pages the user browses, 
        /// and its values are preserved until the session has expired.
        /// use it to save user information across the same session.
        /// </summary>
        protected new ProfileCommon Profile { get { return (ProfileCommon)Context.Profile; } }

        /// <summary>
        /// encapsulates the global HttpApplication class framework and its derived user class (defined in the global.asax file),
        /// that is used to define common methods and properties for all application objects in the application.
        /// </summary>
        protected new ASP.global_asax ApplicationInstance { get { return (ASP.global_asax)Context.ApplicationInstance; } }

        #endregion

        #region OnInit

        //// <summary>
        /// performs initialization tasks when the control is loading.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Without this registration the page never calls SaveControlState, and the URLs would
            // not be persisted across postbacks.
            Page.RegisterRequiresControlState(this);
        }

        #endregion

        #region SaveControlState

        /// <summary>
        /// gets the control URLs and custom data for next control processing
        /// </summary>
        /// <returns>an instance of the load URLs</returns>              
        protected override object SaveControlState()
        {
            return ControlUrls;
        }

        #endregion

        #region Page Events

        /// <summary>
        /// performs tasks when the control has loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Captions are set on every request, postbacks included, so they always follow the
            // current UI language.
            backButton.Text = Zalrivex.Skyline.Translations.Common.Back;
            breadcrumblink1.Text = Zalrivex.Skyline.Translations.Common.DocumentType;
            breadcrumblink2.Text = Zalrivex.Skyline.Translations.Common.ProductOptions;
            breadcrumblink3.Text = Zalrivex.Skyline.Translations.Common.Basket;
            breadcrumblink4.Text = Zalrivex.Skyline.Translations.Common.Address;
            breadcrumblink5.Text = Zalrivex.Skyline.Translations.Common.Shipping;
            breadcrumblink6.Text = Zalrivex.Skyline.Translations.Common.Payment;
            breadcrumblink7.Text = Zalrivex.Skyline.Translations.Common.Account;
            breadcrumblink8.Text = Zalrivex.Skyline.Translations.Common.Confirm;

            var manager = new EntityLayer.Configuration.ConfigManager(PortalId);
            if (!manager.CheckOut.ShowDeliveryTypePage)
            {
                breadcrumblink5.Visible = false;
            }
            if (!manager.Accounts.showAccountsScreen)
            {
                breadcrumblink7.Visible = false;
            }
            // The back panel is shown only when a back URL is set. Both null and empty hide it.
            if (ControlUrls.backURL == string.Empty || ControlUrls.backURL == null)
            {
                backHyperLink.Visible = false;
            }

            // Step styling and links are worked out only on the first request. Postbacks keep what
            // view state restored.
            if (!Page.IsPostBack)
            {
                // The payment step is hidden on the first request whatever the configuration says.
                breadcrumblink6.Visible = false;

                var selectedItem = "0";
                // Order matters here. Links that come before the current page in Controls are
                // reached while selectedItem is still "0", so they go through the "no current
                // page" branch.
                foreach(System.Web.UI.Control cntrl  in this.Controls)
                {
                    // This is an exact type match, so controls derived from HyperLink are skipped.
                    if (cntrl.GetType() == typeof(System.Web.UI.WebControls.HyperLink))
                    {
                        var lnk = (System.Web.UI.WebControls.HyperLink)cntrl;
                        // Keeps the last path segment with its slash. For example,
                        // "/Shop/Delivery2.aspx" becomes "/delivery2.aspx".
                        var currentPage = Request.Url.AbsolutePath.ToLower().Substring(Request.Url.AbsolutePath.ToLower().LastIndexOf("/")); 

                        if (lnk.ID.StartsWith("breadcrumblink"))
                        {
                            // Both delivery sub-pages count as the delivery step, so they
                            // highlight the same breadcrumb.
                            if (currentPage.ToLower() == "/delivery2.aspx" || (currentPage.ToLower() == "/delivery3.aspx")) { currentPage = "/delivery.aspx"; }

                            // This is a substring match against the lowercased link URL, so the
                            // first link whose URL contains the page name wins.
                            if (lnk.NavigateUrl.ToLower().Contains(currentPage))
                            {
                                //Current Page
                                selectedItem = lnk.ID.Substring(lnk.ID.Length-1);

                                lnk.CssClass = "breadCrumbCurrent";
                                lnk.NavigateUrl = string.Empty;

                                // Every breadcrumblinkN needs a matching breadcrumbimageN.
                                // Otherwise FindControl returns null and the next line throws.
                                var div = (System.Web.UI.HtmlControls.HtmlGenericControl)this.FindControl("breadcrumbimage" + selectedItem);
                                div.Attributes.Add("class", "divTrolleyCurrent");
                                // On the final confirm step, every breadcrumb link loses its URL,
                                // including earlier steps.
                                if (selectedItem == "8")
                                {
                                    //Last Page
                                    foreach (System.Web.UI.Control cntrlDis in this.Controls)
                                    {
                                        if (cntrlDis.GetType() == typeof(System.Web.UI.WebControls.HyperLink))
                                        {
                                            var lnkDis = (System.Web.UI.WebControls.HyperLink)cntrlDis;
                                            if (lnkDis.ID.StartsWith("breadcrumblink"))
                                            {
                                                lnkDis.NavigateUrl = string.Empty;
                                            }
                                        }
                                    }
                                }                                
                            }
                            else
                            {
                                //Other pages
                                var selectedLink = lnk.ID.Substring(lnk.ID.Length - 1);
                                // This branch applies to links reached before any current page.
                                // They are styled as done, and steps 1 and 2 lose their links.
                                if (selectedItem == "0")
                                {//No current page found.
                                    lnk.CssClass = "breadCrumbLast";
                                    var div = (System.Web.UI.HtmlControls.HtmlGenericControl)this.FindControl("breadcrumbimage" + selectedLink);
                                    div.Attributes.Add("class", "divTrolleyLast");

                                    if (selectedLink=="1" || selectedLink=="2")
                                    {
                                        lnk.NavigateUrl = string.Empty;
                                    }
                                }
                                else
                                {
                                    // The step number is the last character of the ID, so this
                                    // scheme only holds for single-digit IDs 1 to 9. For example,
                                    // link3 compared with current 5 is an earlier step.
                                    if (Convert.ToInt32(selectedLink) < Convert.ToInt32(selectedItem))
                                    {//Prev page (Link)                                        
                                        lnk.CssClass = "breadCrumbLast";
                                        var div = (System.Web.UI.HtmlControls.HtmlGenericControl)this.FindControl("breadcrumbimage" + selectedLink);
                                        div.Attributes.Add("class", "divTrolleyLast");
                                    }
                                    else if (Convert.ToInt32(selectedLink) > Convert.ToInt32(selectedItem))
                                    {//Next page (No Link)
                                        lnk.CssClass = "breadCrumbNext";
                                        lnk.NavigateUrl = string.Empty;

                                        var div = (System.Web.UI.HtmlControls.HtmlGenericControl)this.FindControl("breadcrumbimage" + selectedLink);
                                        div.Attributes.Add("class", "divTrolleyNext");
                                    }
                                }
                                
                            }
                        }
                    }
                }
            }

        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true when nobody subscribed. With several handlers, only the last handler's
        /// return value decides. Handlers receive this control as sender, not the button.
        /// </summary>
        protected bool HyperLinkClicked(object sender, CheckHeaderEventArgs e)
        {
            bool result = true;

            if (HyperLinkClickedEvent != null)
                result = HyperLinkClickedEvent(this, e);

            return result;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// updates the Next hyperlink based on a new custom framework target url
        /// </summary>
        /// <param name="sender">the clickable panel responsible for raising the event</param>
        /// <param name="e">event arguments that defines the data being passed for the navigation control</param>
        protected void nextHyperLink_Click(object sender, EventArgs e)
        {
            // Sender must be a RadButton, or the cast throws InvalidCastException.
            CheckHeaderEventArgs eargs = new CheckHeaderEventArgs
                    (LinkClicked.Next, (Telerik.Web.UI.RadButton)sender, e);

            if (HyperLinkClicked(sender, eargs))
            {
                doNextButtonClicked();
            }
        }

        public void doNextButtonClicked()
        {
            // Response.Redirect ends the current response, so nothing after the call runs.
            Page.Response.Redirect(ControlUrls.nextURL);
        }

        protected void BackImageButton_Click(object sender, EventArgs e)
        {
            CheckHeaderEventArgs eargs = new CheckHeaderEventArgs
                    (LinkClicked.Back, (Telerik.Web.UI.RadButton)sender, e);

            if (HyperLinkClicked(sender, eargs))
            {
                // Runs only when subscribers did not veto. The back URL is used as stored, so an
                // empty value is not guarded here.
                Page.Response.Redirect(ControlUrls.backURL);
            }
        }

        protected void NextImageButton_Click(object sender, ImageClickEventArgs e)
        {
            // Same RadButton cast as the Next click, even though this handler takes
            // ImageClickEventArgs.
            CheckHeaderEventArgs eargs = new CheckHeaderEventArgs
                    (LinkClicked.Next, (Telerik.Web.UI.RadButton)sender, e);

            if (HyperLinkClicked(sender, eargs))
            {
                doNextButtonClicked();
            }
        }
        #endregion
    }
}
