/*
 * HTTP module that, at the start of every request, finds which portal the request belongs to from
 * its server name and stores the result in the request's Items under "ApplicationName". The stored
 * value is "skyline:" plus the portal name, or "NA" when the server name is empty. Requests whose
 * URL contains "NoPortal" are skipped, which keeps the no-portal page reachable after this module
 * redirects to it.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Web.Configuration;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;

namespace Zalrivex.Skyline.Web.Pages
{
    public class PortalHttpModule : IHttpModule
    {
        #region IHttpModule Members

        public void Dispose()
        {
            
        }

        private void DetermineApplicationName(object sender, EventArgs e)
        {
            HttpApplication app = (HttpApplication)sender;
            HttpContext context = app.Context;

            
            // Contains tests the whole URL, query string included, so any request that mentions
            // NoPortal is left with no application name.
            if (!context.Request.Url.ToString().Contains("NoPortal"))
            {
                string strHost;

                if (!String.IsNullOrEmpty(app.Context.Request.ServerVariables["SERVER_NAME"]))
                {
                    strHost = app.Context.Request.ServerVariables["SERVER_NAME"];
                }
                else
                {
                    strHost = String.Empty;
                }

                try
                {
                    if (!String.IsNullOrEmpty(strHost))
                    {
                        // For example, a portal named "acme" is stored as "skyline:acme".
                        context.Items["ApplicationName"] = "skyline:" + PortalManager.GetPortalName(strHost, Global.GlobalWebsites);
                    }
                    else
                    {
                        context.Items["ApplicationName"] = "NA";
                    }
                }
                catch (Exception)
                {
                    // Any exception from the portal lookup sends the request to the no-portal page
                    // instead of letting it fail.
                    context.Response.Redirect("~/NoPortal.aspx");


                }
            }
        }

        public void Init(HttpApplication app)
        {
            // Registered on BeginRequest so the name is set before later request handling reads
            // it.
            app.BeginRequest += new EventHandler(DetermineApplicationName);
        }



        #endregion

    }
}
