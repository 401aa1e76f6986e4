/*
 * Handles an XML payment notification posted to this page, reads the body as UTF-8, and on a
 * successful transaction clears the matching order's pending-confirmation and awaiting-payment
 * flags, then replies with XML that echoes the message id. Page_Load turns away non-POST requests
 * and passes the raw body to ProcessXmlData, which reads the msgid attribute, transaction
 * reference and success flag by XPath. The order is matched on both its short id and the portal
 * resolved from the request host. When a node is missing or success isn't "1", the validation
 * reply is not written.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Xml;
using System.Text;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Library.Debugging;

namespace Zalrivex.Skyline.WebMart
{
    public class wpmdata : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;

        protected new ProfileCommon Profile
        {
            get{ return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get{ return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with only a URL ends the response, so nothing below runs for a GET
            // or other non-POST request.
            if (Request.HttpMethod != "POST")
            {
                Logging.ErrorLog("wpmdata.aspx", "Page_Load", "HttpContext.Current.Request.HttpMethod != 'POST'. Redirecting to error page");
                Response.Redirect("~/Error/Error.aspx?error=Access to this page is not allowed");
            }

            // A raw XML body carries no postback form fields, so this branch is the normal path
            // for notifications.
            if (!IsPostBack)
            {
                String postXmlData = String.Empty;

                try
                {
                    using (System.IO.StreamReader sr = new System.IO.StreamReader(Request.InputStream, Encoding.UTF8))
                    {
                        postXmlData = sr.ReadToEnd();
                        Logging.DebugLog("wpmdata.aspx", "Page_Load", "postXmlData = " + postXmlData);
                        ProcessXmlData(postXmlData);
                    }
                }
                catch (Exception ex)
                {
                    Logging.ErrorLog("wpmdata.aspx.cs", "PageLoad", "Unexpected error: " + ex.Message);
                    // Rethrowing after logging keeps the original stack trace and lets the failure
                    // surface.
                    throw;
                }
            }
        }

        private void ProcessXmlData(String postXmlData)
        {
            XmlDocument PostXmlDocument = new XmlDocument();
            // With no resolver, DTDs and external entities referenced by the posted XML are not
            // fetched.
            PostXmlDocument.XmlResolver = null;
            PostXmlDocument.LoadXml(postXmlData);

            String attributePath = "/wpmpaymentrequest/@msgid";
            XmlNode attributeNode = PostXmlDocument.SelectSingleNode(attributePath);

            Logging.DebugLog("wpmdata.aspx", "Page_Load", "attributeNode = " + attributeNode);

            String transactionPath = "/wpmpaymentrequest/transactionreference/text()";
            XmlNode transactionNode = PostXmlDocument.SelectSingleNode(transactionPath);

            Logging.DebugLog("wpmdata.aspx", "Page_Load", "transactionNode = " + transactionNode);

            String successPath = "/wpmpaymentrequest/transaction/success/text()";
            XmlNode successNode = PostXmlDocument.SelectSingleNode(successPath);

            Logging.DebugLog("wpmdata.aspx", "Page_Load", "successNode = " + successNode);

            // An element that is present but empty has no text() child, so its node is null and
            // the request falls to the else branch.
            if (attributeNode != null && transactionNode != null && successNode != null)
            {
                String msgId = attributeNode.Value;
                // The reply is built before the order lookup, so it is the same whether or not the
                // order is found.
                String responseXml = "<wpmmessagevalidation msgid=\"" + msgId + "\">" +
                    "<validation>1</validation>" +
                    "<validationmessage><![CDATA[Success]]></validationmessage>" +
                    "</wpmmessagevalidation>";
                String shortOrderId = transactionNode.Value;
                // Only logged; processing continues, and the lookup below then has no matching id.
                if (String.IsNullOrEmpty(shortOrderId))
                {
                    Logging.ErrorLog("wpmdata.aspx", "Page_Load", "The shortOrderId is missing from the transaction reference");
                }

                String success = successNode.Value;
                if (String.IsNullOrEmpty(success))
                {
                    Logging.ErrorLog("wpmdata.aspx", "Page_Load", "The success value is missing from the transaction reference in order number " + shortOrderId);
                    return;
                }
                // Exact string match: "1" proceeds, while "0", " 1" or "true" return without
                // sending the reply.
                if (success != "1")
                {
                    Logging.ErrorLog("wpmdata.aspx", "Page_Load", "The success value was not '1' in the transaction reference in order number " + shortOrderId);
                    return;
                }
                // The host name selects the portal, so an order with the same short id in another
                // portal is left untouched.
                Guid portalId = Zalrivex.Skyline.BusinessLayer.PortalManager.GetPortalId(Request.Url.Host, Zalrivex.Skyline.Web.Pages.Global.GlobalWebsites);
                using (SkylineEntities context = new SkylineEntities())
                {
                    Order order = context.Orders.Where(o => o.ShortOrderId == shortOrderId && o.PortalId == portalId).FirstOrDefault();
                    if (order != null)
                    {
                        Logging.DebugLog("wpmdata.aspx", "Page_Load", "Setting PendingConfirmation and AwaitingPayment to False");
                        order.PendingConfirmation = false;
                        order.AwaitingPayment = false;

                        // Both flag changes are persisted in one save.
                        context.SaveChanges();
                    }
                    else
                    {
                        // The success reply is still sent below even though no order was updated.
                        Logging.ErrorLog("wpmdata.aspx", "Page_Load", "Unable to find the order with shortOrderId: " + shortOrderId);
                    }
                }

                // Clearing drops any buffered page output, so the body holds only the XML, and End
                // stops the page from rendering after it.
                Response.Clear();
                Logging.DebugLog("wpmdata.aspx", "Page_Load", "Sending response to WPM: " + responseXml);
                Response.ContentType = "application/xml";
                Response.Write(responseXml);
                Response.End();
            }
            else
            {
                // This message names msgid, but a missing transaction reference or success node
                // also leads here.
                Logging.ErrorLog("wpmdata.aspx", "Page_Load", "Unable to find the node /wpmpaymentrequest/@msgid in the WPM post");
            }
        }
    }
}
