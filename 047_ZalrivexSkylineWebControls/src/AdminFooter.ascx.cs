/*
 * A footer control for admin pages, with a cancel button and a submit button. Write-only
 * properties store their settings in fields, and Page_Load copies them onto the buttons on the
 * first request only. So they must be set before the control loads, and postbacks leave the
 * buttons as they are. Cancel redirects to a configurable URL. Submit raises the submit event for
 * whatever the page has subscribed.
 */
namespace Zalrivex.Skyline.Web.Controls
{
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;

    /// <summary>
    /// Values run from 0 to 8, and NextPage is an alias that shares Next's value of 6, so the two
    /// compare equal.
    /// </summary>
    public enum LinkClicked
    {
        Back = 0,
        Basket = 1,
        Delivery = 2,
        Payment = 3,
        Account = 4,
        Confirmation = 5,
        Next = 6,
        DELIVERYLINK = 7,
        SaveButton = 8,
        NextPage = Next,
    }

    public partial class WebControls_AdminFooter: ControlBase
    {
        /// <summary>
        /// Handlers receive a submitEventArgs that carries no data, so they learn only that submit
        /// was clicked and, when validation applies, that it passed.
        /// </summary>
        public delegate void submitEventHandler(object sender, submitEventArgs e);
        public event submitEventHandler submit;
        protected bool displaycancel = true;
        protected bool displaysubmit = true;
        protected bool submitEnabled = true;
        protected bool causevalidation;
        /// <summary>
        /// An empty string here means no caller text was given, and Page_Load then falls back to
        /// the translated defaults.
        /// </summary>
        protected string submitbuttontext = String.Empty;
        protected string cancelbuttontext = String.Empty;
        protected string validationgroup;
        /// <summary>
        /// This is an application-relative path, which Response.Redirect resolves, so by default
        /// cancel returns to the admin root.
        /// </summary>
        private string cancelurl = "~/Admin/";
    
        public bool DisplayCancel
        {
            set
            {
                this.displaycancel = value;
            }
        }

        public bool CauseValidation
        {
            set
            {
                this.causevalidation = value;
            }
        }

        public string ValidationGroup
        {
            set
            {
                this.validationgroup = value;
            }
        }

        public bool DisplaySubmit
        {
            set
            {
                this.displaysubmit = value;
            }
        }

        /// <summary>
        /// Unlike the other setters, this one writes straight to the button, so it takes effect
        /// whenever it is called, postbacks included. The getter reads the button's current state.
        /// </summary>
        public bool SubmitEnabled
        {
            get
            {
                return this.SubmitButton.Enabled;
            }
            set
            {
                this.SubmitButton.Enabled = value;
                this.submitEnabled = value;
            }
        }

        public string SubmitButtontext
        {
            set
            {
                this.submitbuttontext = value;
            }
        }

        public string CancelButtonText
        {
            set
            {
                this.cancelbuttontext = value;
            }
        }

        public string CancelUrl
        {
            get
            {
                return this.cancelurl;
            }
            set
            {
                this.cancelurl = value;
            }
        }

        /// <summary>
        /// The base load runs first. The settings are then applied only when IsPostBack is false,
        /// so property changes made during a postback do not reach the buttons here.
        /// </summary>
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            if (!IsPostBack)
            {
                this.CancelButton.Visible = this.displaycancel;
                this.SubmitButton.Visible = this.displaysubmit;
                this.SubmitButton.CausesValidation = this.causevalidation;
                this.SubmitButton.ValidationGroup = this.validationgroup;

                if (this.cancelbuttontext != string.Empty)
                {
                    this.CancelButton.Text = this.cancelbuttontext;
                }
                else
                {
                    // Without caller text, the cancel button reads as Back rather than Cancel.
                    this.CancelButton.Text = Zalrivex.Skyline.Translations.Common.Back;
                }

                if (this.submitbuttontext != string.Empty)
                {
                    this.SubmitButton.Text = this.submitbuttontext;
                }
                else
                {
                    this.SubmitButton.Text = Zalrivex.Skyline.Translations.Common.Submit;
                }
            }
        }

        protected void CancelButton_Click(object sender, EventArgs e)
        {
            // The one-argument Redirect ends the current response, so nothing after it in the
            // request runs.
            Response.Redirect(this.cancelurl);
        }

        protected void SubmitButton_Click(object sender, EventArgs e)
        {
            // The delegate is copied to a local before the null check, so a handler removed
            // between the check and the call cannot cause a null invocation. A submit that causes
            // validation is not raised while the page's validators fail.
            submitEventHandler handler = this.submit;
            if (this.SubmitButton.CausesValidation && !Page.IsValid)
            {
                return;
            }
            if (handler != null)
            {
                handler(this, new submitEventArgs());
            }
        }
    }

    public class submitEventArgs : EventArgs
    {
    }
}
