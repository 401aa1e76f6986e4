// Stand-in for Telerik.Web.UI's RadFileExplorer and RadFileExplorerPopulatedEventArgs, and for
// Telerik.Web.UI.Widgets' FileBrowserItem, FileItem and DirectoryItem (Telerik UI for ASP.NET
// AJAX is not available here). The explorer lists the folders and files of its first view path
// as links; before it renders, ExplorerPopulated lets the page change the list.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI.Widgets;

namespace Telerik.Web.UI
{
    public class RadFileExplorer : WebControl
    {
        public RadFileExplorer() : base(HtmlTextWriterTag.Div)
        {
        }

        public FileManagerDialogConfiguration Configuration { get; } = new FileManagerDialogConfiguration();

        public event EventHandler<RadFileExplorerPopulatedEventArgs> ExplorerPopulated;

        /// <summary>
        /// Lists only the direct folders and files of the first view path, as plain links, with no
        /// tree, tool bar, upload, delete or folder navigation; Telerik's explorer offers all of
        /// these and uses UploadPaths and DeletePaths.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            var path = Configuration.ViewPaths.FirstOrDefault();
            var list = new List<FileBrowserItem>();
            var folder = path == null ? null : Context.Server.MapPath(path);
            if (folder != null && Directory.Exists(folder))
            {
                list.AddRange(Directory.GetDirectories(folder).Select(d => new DirectoryItem(Path.GetFileName(d), VirtualPathUtility.Combine(VirtualPathUtility.AppendTrailingSlash(path), Path.GetFileName(d)))));
                list.AddRange(Directory.GetFiles(folder).Select(f => new FileItem(Path.GetFileName(f), Path.GetExtension(f), new FileInfo(f).Length, VirtualPathUtility.Combine(VirtualPathUtility.AppendTrailingSlash(path), Path.GetFileName(f)))));
            }
            // Raised once, for the file list only; Telerik also raises it with ControlName "tree"
            // for the folder tree.
            ExplorerPopulated?.Invoke(this, new RadFileExplorerPopulatedEventArgs("grid", list));
            writer.RenderBeginTag(HtmlTextWriterTag.Ul);
            foreach (var item in list)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Li);
                writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(item.Location)) + "\">" + HttpUtility.HtmlEncode(item.Name) + "</a>");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();
        }
    }

    public class RadFileExplorerPopulatedEventArgs : EventArgs
    {
        internal RadFileExplorerPopulatedEventArgs(string controlName, List<FileBrowserItem> list)
        {
            ControlName = controlName;
            List = list;
        }

        /// <summary>"grid" for the file list.</summary>
        public string ControlName { get; private set; }
        public List<FileBrowserItem> List { get; private set; }
    }
}

namespace Telerik.Web.UI.Widgets
{
    public abstract class FileBrowserItem
    {
        protected FileBrowserItem(string name, string location)
        {
            Name = name;
            Location = location;
        }

        public string Name { get; private set; }
        public string Location { get; private set; }
    }

    public class DirectoryItem : FileBrowserItem
    {
        public DirectoryItem(string name, string location) : base(name, location)
        {
        }
    }

    public class FileItem : FileBrowserItem
    {
        public FileItem(string name, string extension, long length, string location) : base(name, location)
        {
            Extension = extension;
            Length = length;
        }

        public string Extension { get; private set; }
        public long Length { get; private set; }
    }
}
