/*
 * Serves stored documents over HTTP: files under a Watermarks path straight from disk, and for
 * anything else a document looked up by the id in the query string, read from a per-portal
 * document folder where each document has a subfolder named by its id. ProcessRequest picks the
 * branch from the query string, the document's final extension and the caller's role. For PDFs it
 * sends either the original file or a watermarked copy built by SecurePdf. SecurePdf uses
 * MakeSecureCopy and GetSource to find the files on disk. It stamps the portal's first watermark
 * on the copy, so the original file is left untouched.
 */
using System.Linq;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.IO;
using System.Web.Configuration;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages;
using System.Drawing;
using System.Security.Cryptography;
using SPForms.Utility;
using Zalrivex.Skyline.HelperClasses;
using Zalrivex.Skyline.Objects.Common;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Skyline.Web.Pages.Controls;
using Zalrivex.Skyline.EntityFramework;

namespace Zalrivex.Skyline.Handlers
{
    public class PDFHandler : IHttpHandler
    {
        /// <summary>
        /// You will need to configure this handler in the Web.config file of your
        /// web and register it with IIS before being able to use it. For more information
        /// see the following link: http://go.microsoft.com/?linkid=8101007
        /// </summary>
        #region IHttpHandler Members

        public bool IsReusable
        {
            // Return false in case your Managed Handler cannot be reused for another request.
            // Usually this would be false in case you have some state information preserved per request.
            get { return false; }
        }

        /// <summary>
        /// Set at the start of each ProcessRequest and read by SecurePdf; IsReusable returns false,
        /// so ASP.NET does not reuse this instance for another request while these hold one
        /// request's values.
        /// </summary>
        private SkylineEntities context;
        private Guid portalId;
        private string documentDirectory;

        public void ProcessRequest(HttpContext httpContext)
        {
            context = Setup.Database.ContextFactory.GetEfContextPerRequest();
            portalId = ApplicationManager.PortalId(context);
            // Root folder for all documents of the current portal; every path below is built as
            // this folder, then the document id, then a file name.
            documentDirectory = ConfigHelper.GetConfig(Global.GlobalConfigs, "Document.Directory", portalId);
            
            // Requests under a Watermarks path skip the database lookup: the requested URL is
            // mapped to a disk file and sent as a download if it exists.
            if (httpContext.Request.Path.Contains("/Watermarks/"))
            {
                if (System.IO.File.Exists(httpContext.Server.MapPath(httpContext.Request.Path)))
                {
                    FileInfo file = new FileInfo(@httpContext.Server.MapPath(httpContext.Request.Path));
                    System.Web.HttpContext.Current.Response.ContentType = "APPLICATION/pdf";
                    System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment;filename=" + file.Name + "." + file.Extension);
                    System.Web.HttpContext.Current.Response.TransmitFile(file.FullName);
                }
                else
                {
                    // Response.Redirect with only a URL also ends the response, so this request
                    // goes no further.
                    System.Web.HttpContext.Current.Response.Redirect("~/Error/Error.aspx?error=" + Translations.Website.PDFNotFound);
                }
                
                return;
            }

            string type = httpContext.Request.QueryString["Type"];
            string docid = httpContext.Request.QueryString["id"];
            string printStation = httpContext.Request.QueryString["PrintStationId"];
            string printStationWatermark = httpContext.Request.QueryString["Watermark"];
            // Throws if the id parameter is missing or not a valid Guid, before any lookup.
            Guid guid = new Guid(docid);
            var currentDocument = context.Documents.Where(d=>d.DocumentId == guid).FirstOrDefault();
            if (currentDocument == null)
            {
                System.Web.HttpContext.Current.Response.Redirect("~/Error/Error.aspx?error=" + Translations.Website.PDFNotFound);
                return;
            }
            // A thumbnail is the first page image, stored as 00001.jpeg in the document's folder;
            // if that file is missing, nothing is written and the response stays empty.
            if (!string.IsNullOrEmpty(type) && type.ToLower() == "thumbnail")
            {
                if (System.IO.File.Exists(Path.Combine(documentDirectory, Path.Combine(currentDocument.DocumentId.ToString(), "00001.jpeg"))))
                {
                    System.Web.HttpContext.Current.Response.ContentType = "image/jpeg";
                    System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment;filename=00001.jpeg");
                    byte[] rawData = System.IO.File.ReadAllBytes(Path.Combine(documentDirectory, Path.Combine(currentDocument.DocumentId.ToString(), "00001.jpeg")));
                    System.Web.HttpContext.Current.Response.BinaryWrite(rawData);
                }
                return;
            }

            // Zip documents are stored as <id>.zip, but the download name is the document's
            // FileName plus its FinalExtension.
            if (currentDocument.FinalExtension.ToLower() == ".zip")
            {
                System.Web.HttpContext.Current.Response.ContentType = "APPLICATION/zip";
                System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment;filename=" + currentDocument.FileName + currentDocument.FinalExtension);
                string baseName = currentDocument.DocumentId.ToString();
                byte[] rawData = System.IO.File.ReadAllBytes(Path.Combine(documentDirectory, Path.Combine(currentDocument.DocumentId.ToString(), baseName + ".zip")));
                System.Web.HttpContext.Current.Response.BinaryWrite(rawData);
                return;
            }
            // PCL and PostScript files are stored as <id> plus the lowercased extension and are
            // sent as text/plain. For example, FinalExtension ".PS" reads <id>.ps.
            if (currentDocument.FinalExtension.ToLower() == ".pcl" || currentDocument.FinalExtension.ToLower() == ".ps")
            {
                System.Web.HttpContext.Current.Response.ContentType = "text/plain";
                System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment;filename=" + currentDocument.FileName + currentDocument.FinalExtension);
                string baseName = currentDocument.DocumentId.ToString();
                byte[] rawData = System.IO.File.ReadAllBytes(Path.Combine(documentDirectory, Path.Combine(currentDocument.DocumentId.ToString(), baseName + currentDocument.FinalExtension.ToLower())));
                System.Web.HttpContext.Current.Response.BinaryWrite(rawData);
                return;
            }
            // Any other extension falls through and is treated as a PDF stored as <id>.pdf.
            System.Web.HttpContext.Current.Response.ContentType = "APPLICATION/pdf";
            System.Web.HttpContext.Current.Response.AddHeader("Content-Disposition", "attachment;filename=" + currentDocument.FileName + currentDocument.FinalExtension);

            // The original, unwatermarked PDF goes only to the users a print station admits (Staff, Manager, Administrator, Host).
            bool printStationUser = Global.IsStaff() || Global.IsManager() || Global.IsAdmin() || Global.IsHost();
            // With a PrintStationId and one of these roles, the original PDF is sent with no
            // watermark. If the file is missing, only the headers already set go out.
            if (!string.IsNullOrEmpty(printStation) && printStationUser)
            {
                string source = GetSource(currentDocument.DocumentId.ToString(), documentDirectory, currentDocument.DocumentId.ToString());
                if (!System.IO.File.Exists(source))
                {
                    return;
                }
                try
                {
                    System.Web.HttpContext.Current.Response.TransmitFile(GetSource(currentDocument.DocumentId.ToString(), documentDirectory, currentDocument.DocumentId.ToString()));
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Reached when there is no print station or the caller lacks the roles. A
                // Watermark parameter from a role holder also gets the original; everyone else
                // gets SecurePdf's result.
                if (string.IsNullOrEmpty(printStationWatermark) || !printStationUser)
                {
                    string securePdf = SecurePdf(httpContext, docid, documentDirectory, portalId);
                    // SecurePdf returns null when the PDF library cannot be found, loaded or
                    // unlocked; then no body is written.
                    if (!string.IsNullOrEmpty(securePdf))
                    {
                        try
                        {
                            System.Web.HttpContext.Current.Response.TransmitFile(securePdf);
                        }
                        catch (Exception)
                        {
                            System.Web.HttpContext.Current.Response.Redirect("~/Error/Error.aspx?error=" + Translations.Website.PDFNotFound);
                        }
                    }
                }
                else
                {
                    string baseName = currentDocument.DocumentId.ToString();
                    try
                    {
                        System.Web.HttpContext.Current.Response.TransmitFile(GetSource(currentDocument.DocumentId.ToString(), documentDirectory, baseName));
                    }
                    catch (Exception) { System.Web.HttpContext.Current.Response.Redirect("~/Error/Error.aspx?error=" + Translations.Website.PDFNotFound); }
                }
            }
        }

        /// <summary>
        /// Returns the path of the file to send. If watermarking is enabled in config, this is a
        /// fresh Secure copy with the watermark drawn on every page. Otherwise it is the original
        /// PDF. It returns null when the PDF library is unavailable.
        /// </summary>
        protected string SecurePdf(HttpContext httpContext, string id, string directory, Guid portalid)
        {
            DocumentEntity document = DocumentManager.GetDocument(new Guid(id));
            string secure;
            string baseName = document.DocumentId.ToString();
            string PDFLibDLLName = "DebenuPDFLibraryDLL";
            string PDFLibDLLName64 = "DebenuPDFLibrary64DLL";
            int PDFLibDLLVersion = 1115;

            string PDFLibDLLPath;
            // IntPtr.Size is 4 in a 32-bit process, which picks the 32-bit library file. The
            // version is padded to four digits, so 1115 gives DebenuPDFLibraryDLL1115.DLL.
            if (IntPtr.Size == 4)
            {
                PDFLibDLLPath = PDFLibDLLName + PDFLibDLLVersion.ToString("D4") + ".DLL";
            }
            else
            {
                PDFLibDLLPath = PDFLibDLLName64 + PDFLibDLLVersion.ToString("D4") + ".DLL";
            }
            string PDFLibPath;
            // The library file must sit in the site's ~/Lib folder; if it is absent, the method
            // stops before loading anything.
            PDFLibPath = HttpContext.Current.Server.MapPath(Path.Combine("~/Lib", PDFLibDLLPath));
            if (!File.Exists(PDFLibPath))
                return null;
            DebenuPDFLibraryDLL1115.PDFLibrary pdflib;
            pdflib = new DebenuPDFLibraryDLL1115.PDFLibrary(PDFLibPath);
            if (pdflib.LibraryLoaded())
            {
                pdflib.UnlockKey("YOUR-PDF-LIBRARY-LICENSE-KEY");
                // A zero from Unlocked means the key was not accepted, and the method gives up the
                // same way as when loading fails.
                if (pdflib.Unlocked() == 0)
                {
                    return null;
                }
            }
            else
                return null;

            string watermark = ConfigHelper.GetConfigString("security.watermarkingenabled", null, context);
            // Only the string "true", in any letter case, turns watermarking on.
            if (watermark.ToLower() == "true")
            {
                // The copy is made before the watermark list is read, so even with no watermark
                // configured the caller gets the Secure copy rather than the original.
                secure = MakeSecureCopy(baseName, document.DocumentId.ToString(), documentDirectory);
                EntityCollection watermarkCollection = WatermarkManager.GetByPortal(portalid, true);

                if (watermarkCollection.Count == 0)
                {
                    return secure;
                }
                // Only the first watermark returned for the portal is applied; any others are
                // ignored.
                WatermarkEntity watermarkEntity = (WatermarkEntity)watermarkCollection[0];

                // Get values
                string WatermarkText = watermarkEntity.Text;
                int WatermarkSize = watermarkEntity.Size;
                int WatermarkOpacity = Convert.ToInt32(watermarkEntity.Alpha);
                // The stored colour parts are 0–255 and are scaled to 0–1 for the library. For
                // example, Red 128 gives about 0.502.
                double WatermarkRed = (Convert.ToDouble(watermarkEntity.Red) / 255);
                double WatermarkGreen = (Convert.ToDouble(watermarkEntity.Green) / 255);
                double WatermarkBlue = (Convert.ToDouble(watermarkEntity.Blue) / 255);

                // Prepare color
                pdflib.SetTextColor(WatermarkRed, WatermarkGreen, WatermarkBlue);

                // Add standard font helvetica
                int hFont = pdflib.AddStandardFont(4);

                double WatermarkRotation;
                // The rotation angle is read from FontFamily, not from a separate field. Only the
                // listed strings are used as degrees; for example "30" gives 30, while "15", empty
                // or any other value gives 45.
                switch (watermarkEntity.FontFamily)
                {
                    case "0":
                    case "10":
                    case "20":
                    case "30":
                    case "45":
                    case "60":
                    case "90":
                        WatermarkRotation = Convert.ToDouble(watermarkEntity.FontFamily);
                        break;
                    default:
                        WatermarkRotation = 45; // default is 45
                        break;
                }

                pdflib.LoadFromFile(secure, "");
                int pageCount = pdflib.PageCount();
                // Pages are numbered from 1 here, so the loop runs from 1 up to and including
                // pageCount.
                for (int i = 1; i <= pageCount; i++)
                {
                    pdflib.SelectPage(i);
                    pdflib.SetOrigin(1);
                    pdflib.SetMeasurementUnits(0);
                    // set font
                    pdflib.SelectFont(hFont);
                    // Font, alignment, size, transparency and colour are set again on each page
                    // before drawing, not once before the loop.
                    pdflib.SetTextAlign(1);

                    // set parameters
                    pdflib.SetTextSize(WatermarkSize);
                    pdflib.SetTransparency(WatermarkOpacity);
                    pdflib.SetTextColor(WatermarkRed, WatermarkGreen, WatermarkBlue);
                    // The text is drawn at the page's centre, half its width and half its height,
                    // turned by the chosen angle.
                    pdflib.DrawRotatedText(pdflib.PageWidth() / 2, pdflib.PageHeight() / 2, WatermarkRotation, WatermarkText);
                }
                // This overwrites the Secure copy in place; the original <id>.pdf is never
                // written.
                pdflib.SaveToFile(secure);
            }
            else
            {
                // With watermarking off, the original PDF is returned. If it is missing, the
                // redirect ends the request instead.
                secure = GetSource(document.DocumentId.ToString(), documentDirectory, baseName);
                if (!File.Exists(secure))
                {
                    HttpContext.Current.Response.Redirect("~/Error/Error.aspx?error=" + Translations.Website.PDFNotFound);
                }
            }
            return secure;
        }

        /// <summary>
        /// Copies &lt;sourcepath&gt;\&lt;id&gt;\&lt;filename&gt;.pdf to Secure.&lt;filename&gt;.pdf
        /// in the same folder. For example, sourcepath D:\Docs and id abc give
        /// D:\Docs\abc\Secure.abc.pdf. An existing copy is deleted first, so each request starts
        /// from the current original.
        /// </summary>
        private static string MakeSecureCopy(string filename, string id, string sourcepath)
        {
            string sourceFile = GetSource(id, sourcepath, filename);
            string secureDir = Path.Combine(sourcepath, Path.Combine(id, "Secure." + filename + ".pdf"));
            if (File.Exists(secureDir))
            {
                // A failed delete or copy here is ignored and the path is still returned. The
                // caller may then open a stale copy or a missing file.
                try
                {
                    File.Delete(secureDir);
                    File.Copy(sourceFile, secureDir);
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // When no copy exists yet, a failed copy here is not caught and goes up to the
                // caller.
                File.Copy(sourceFile, secureDir);
            }
            return secureDir;
        }

        /// <summary>
        /// Builds &lt;directory&gt;\&lt;id&gt;\&lt;filename&gt;.pdf. Callers pass the document id
        /// as both id and filename, so the result is &lt;directory&gt;\&lt;id&gt;\&lt;id&gt;.pdf.
        /// </summary>
        private static string GetSource(string id, string directory, string filename)
        {
            return Path.Combine(directory, Path.Combine(id, filename + ".pdf"));
        }

        #endregion
    }
}
