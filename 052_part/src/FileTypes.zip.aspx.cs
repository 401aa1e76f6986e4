/*
 * Sends a stored ZIP archive to the browser as a download, in the same way as the PDF page. It
 * finds the portal from the request host and loads its configuration to get the document
 * directory. It then reads the document record for docid and streams Directory/docid/docid.zip.
 */
#region Using Directives

using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.BusinessLayer;

#endregion

public partial class FileTypes_ZIP : System.Web.UI.Page
{
    #region Declarations

    protected ConfigManager configs;
    private string docid;

    #endregion

    protected void Page_Load(object sender, EventArgs e)
    {
        // Load the Configurations
        Guid portalid = PortalManager.GetPortalId(System.Web.HttpContext.Current.Request.Url.Host, Zalrivex.Skyline.Web.Pages.Global.GlobalWebsites);
        configs = new ConfigManager(portalid);
        // Runs before configs.Document.Directory is used to build the path.
        configs.updateproperties();

        // The DocID of the Document to download

        docid = Request.QueryString["docid"];
        // A missing or non-Guid docid makes new Guid throw, ending the request before the
        // existence check.
        DocumentEntity doc = DocumentManager.GetDocument(new Guid(docid));

        // The File Path of this document
        string filename = System.IO.Path.Combine(configs.Document.Directory, docid, docid + ".zip");

        /* Check if the file exists */
        if (System.IO.File.Exists(filename))
        {
            /* Output the data in binary format */

            Response.Clear();
            Response.BufferOutput = true;
            Response.ContentType = "application/zip";
            Response.AddHeader("Content-Disposition", "attachment; filename=\"" + doc.FileName + doc.FinalExtension + "\"");
            Response.WriteFile(filename);
        }
    }
}
