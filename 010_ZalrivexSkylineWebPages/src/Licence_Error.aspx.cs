/*
 * Shows the licence error page: it displays the message passed in the query string, then writes
 * this machine's name, CPU, drive and MAC identifiers beside those held in Global.License, one
 * pair per line.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace Zalrivex.Skyline.Web.Pages
{
    public class Licence_Error : Page, IRequiresSessionState
    {
        protected Label LicenceErrorLabel;
        protected Label ErrorMessageLabel;

        protected ProfileCommon Profile
        {
            get { return (ProfileCommon)Context.Profile; }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)Context.ApplicationInstance; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {            
            if (!Page.IsPostBack)
            {
                // The message is URL-decoded and then HTML-encoded, so any markup in it is shown
                // as text.
                ErrorMessageLabel.Text = HttpUtility.HtmlEncode(HttpUtility.UrlDecode(Request.QueryString["message"]));
            }
            // These machine details are read again on every request, including postbacks.
            LicenseHelper.MachineInfo machineInfo = LicenseHelper.License.GetMachineDetails();            

            // Each line shows the detected value first, then the licensed value, separated by a
            // space.
            Response.Write(machineInfo.MachineName + " " + Global.License.MachineName + "<br />");
            Response.Write(machineInfo.CpuId + " " + Global.License.CpuId + "<br />");
            Response.Write(machineInfo.DriveId + " " + Global.License.DriveId + "<br />");
            Response.Write(machineInfo.MacAddress + " " + Global.License.MacAddress + "<br />");
        }
    }
}
