// Stand-in for the Chili publisher server's download.ashx and editor.ashx (the task PDFs, the
// resource previews and the editor page the site links to); part of the Chili stand-in (Main.asmx.cs).
using System;
using System.IO;
using System.Web;
using System.Web.Services.Protocols;
using System.Xml.Linq;

namespace ChiliPublisher
{
    /// <summary>
    /// download.ashx: a task's PDF (?task=), or a resource item's preview (?resourceName=&amp;id=&amp;type=&amp;pageNum=),
    /// an SVG image naming the item and the page. Both need the apiKey the links carry. Served also as
    /// &lt;environment&gt;/download.aspx (Web.config), which reads that environment's items.
    /// </summary>
    public class Download : IHttpHandler
    {
        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            var q = context.Request.QueryString;
            try
            {
                var environment = Main.SessionOf(q["apiKey"]).Environment;
                var folder = VirtualPathUtility.GetDirectory(context.Request.AppRelativeCurrentExecutionFilePath).Trim('~', '/');
                if (folder.Length > 0)
                    environment = folder;
                if (!string.IsNullOrEmpty(q["task"]))
                {
                    Store.Task(environment, q["task"]);
                    context.Response.ContentType = "application/pdf";
                    context.Response.BinaryWrite(File.ReadAllBytes(Store.TaskFile(environment, q["task"])));
                    return;
                }
                var item = Store.Item(environment, q["resourceName"], q["id"]);
                context.Response.ContentType = "image/svg+xml";
                context.Response.Write(new XElement(XName.Get("svg", "http://www.w3.org/2000/svg"), new XAttribute("width", "210"), new XAttribute("height", "297"),
                    new XElement(XName.Get("text", "http://www.w3.org/2000/svg"), new XAttribute("x", "10"), new XAttribute("y", "30"),
                        (string)item.Attribute("name") + " (" + q["type"] + ", page " + q["pageNum"] + ")")).ToString());
            }
            catch (SoapException e)
            {
                context.Response.StatusCode = 404;
                context.Response.Write(e.Message);
            }
        }
    }

    /// <summary>
    /// editor.ashx: the document editor the site opens (?doc=&amp;apiKey=). It shows the document, and
    /// its Save button (a POST) records a "Saved" item in the document's history.
    /// </summary>
    public class Editor : IHttpHandler
    {
        public bool IsReusable => true;

        public void ProcessRequest(HttpContext context)
        {
            var q = context.Request.QueryString;
            try
            {
                var environment = Main.SessionOf(q["apiKey"]).Environment;
                var item = Store.Item(environment, "Documents", q["doc"]);
                var saved = false;
                if (context.Request.HttpMethod == "POST" && q["viewerOnly"] != "true")
                {
                    Store.AddHistory(item, "Saved");
                    Store.Save(environment, "Documents", item);
                    saved = true;
                }
                context.Response.ContentType = "text/html";
                context.Response.Write("<html><body><h1>" + HttpUtility.HtmlEncode((string)item.Attribute("name")) + "</h1><p>" + Store.Pages(item) + " page(s)" + (saved ? " - saved" : "") + "</p>"
                    + (q["viewerOnly"] == "true" ? "" : "<form method=\"post\"><button type=\"submit\">Save</button></form>") + "</body></html>");
            }
            catch (SoapException e)
            {
                context.Response.StatusCode = 404;
                context.Response.Write(HttpUtility.HtmlEncode(e.Message));
            }
        }
    }
}
