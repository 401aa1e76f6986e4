/*
 * Drives a Telerik progress display from a button click: a loop reports each step into the current
 * RadProgressContext, pausing 100 ms between steps, and stops early once the client has
 * disconnected.
 */
namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;

    using Zalrivex.Skyline.DatabaseLayer;
    using Zalrivex.Skyline.EntityFramework;

    using Telerik.Web.UI;
    using Telerik.Web.UI.Upload;

    using Zalrivex.Skyline.Translations;

    using Brand = Zalrivex.Skyline.EntityFramework.Brand;

    public partial class Admin_Portals : AdminBasePage
    {

        protected void Button1_Click(object sender, EventArgs e)
        {
            var progressContext = RadProgressContext.Current;
            progressContext.SecondaryTotal = "100"; ////this is the total number

            // Runs i from 1 to 99, so the last value and percent reported are 99 against the total
            // of 100.
            for (var i = 1; i < 100; i++)
            {
                progressContext.SecondaryValue = i.ToString();
                progressContext.SecondaryPercent = i.ToString();
                progressContext.CurrentOperationText = "Doing step " + i;
                //// check if the request has been cancelled
                if (!this.Response.IsClientConnected)
                {
                    break;
                }

                System.Threading.Thread.Sleep(100);
            }
        }
    }
} 
