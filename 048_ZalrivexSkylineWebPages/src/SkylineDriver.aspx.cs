/*
 * Streams a portal-specific zip package to the browser as an attachment. Page_Load builds the path
 * from the mapped site root, a SkylineDriver folder and the current portal id, then passes it to
 * ServeZipFile. ServeZipFile sets the zip headers, reads the file into memory and writes the bytes
 * out. A failure redirects to Error.aspx without stopping the request, and Page_Load then ends the
 * response.
 */
using System;
using System.IO;

namespace Zalrivex.Skyline.Web.Pages
{
    /// <summary>
    /// Serves the portal's print driver package as a zip download.
    /// </summary>
    public class SkylineDriverDefault : BasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected new global::ProfileCommon Profile
        {
            get
            {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        
        public new global::Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return ((global::Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }
        
        protected global::System.Web.UI.WebControls.Label PrintStationCreationError;

        protected override void Page_Load(object sender, EventArgs e) {
            // Each portal has its own subfolder, so portal 7 is served
            // ~/SkylineDriver/7/SkylineCloudPrinter.zip under the mapped root.
            string folder = base.PortalId.ToString();

            var folderPath = Path.Combine (Server.MapPath("~"), "SkylineDriver");
            var skylineFolder = Path.Combine (folderPath, folder);
            string strData = Path.Combine(skylineFolder, "SkylineCloudPrinter.zip");

            try
            {
                //Serve Zip File
                ServeZipFile(strData);
            }
            catch (Exception)
            {
                //Display error
                Response.Redirect("Error.aspx", false);
            }
            // Ending here stops the page lifecycle, so no rendered markup follows the binary body
            // or the redirect.
            Response.End();
        }

        /// <summary>
        /// Exceptions from opening or reading the file are caught here, so Page_Load's catch is
        /// reached only if this redirect itself throws.
        /// </summary>
        public void ServeZipFile(String requestedFilePath)
        {
            try
            {
                Response.ContentType = "application/zip";
                Response.AddHeader("content-disposition", "attachment; filename=" + Path.GetFileName(requestedFilePath));
                FileStream fileBrowsed = new FileStream(requestedFilePath, FileMode.Open, FileAccess.Read);
                long fileSize;

                fileSize = fileBrowsed.Length;

                // The buffer is sized from the stream length, so the whole file is held in memory
                // at once.
                byte[] pdfByte = new byte[(int)fileSize];

                fileBrowsed.Read(pdfByte, 0, (int)fileBrowsed.Length);

                fileBrowsed.Close();
                Response.BinaryWrite(pdfByte);
            }
            catch (Exception)
            {
                //Display error
                Response.Redirect("Error.aspx", false);
            }
        }
    }
}
