// Stand-in for Telerik.Web.UI's RadAsyncUpload and its settings, and for
// Telerik.Web.UI.AsyncUpload's enumerations (Telerik UI for ASP.NET AJAX is not available here).
// A plain <input type="file"> (the form is switched to multipart): the files posted with the
// page whose extensions are allowed are the UploadedFiles, and each raises FileUploaded. There
// is no chunked, asynchronous sending, so the chunk and expiration settings are kept only.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public delegate void FileUploadedEventHandler(object sender, FileUploadedEventArgs e);

    public class UploadLocalization
    {
        public string Select { get; set; }
    }

    public class RadAsyncUpload : WebControl
    {
        public RadAsyncUpload() : base(HtmlTextWriterTag.Input)
        {
        }

        public string[] AllowedFileExtensions { get; set; } = new string[0];
        public int ChunkSize { get; set; }
        public bool HideFileInput { get; set; }
        public int InputSize { get; set; }
        public RenderMode RenderMode { get; set; }
        public TimeSpan TemporaryFileExpiration { get; set; }
        public AsyncUpload.MultipleFileSelection MultipleFileSelection { get; set; }
        public AsyncUpload.UploadedFilesRendering UploadedFilesRendering { get; set; }
        public UploadLocalization Localization { get; } = new UploadLocalization();

        public event FileUploadedEventHandler FileUploaded;

        private List<UploadedFile> uploadedFiles;

        public IList<UploadedFile> UploadedFiles
        {
            get
            {
                if (uploadedFiles == null)
                {
                    var files = Page.Request.Files;
                    uploadedFiles = Enumerable.Range(0, files.Count)
                        .Where(i => files.GetKey(i) == UniqueID && files[i].ContentLength > 0)
                        .Select(i => new UploadedFile(files[i]))
                        .Where(f => AllowedFileExtensions.Length == 0 || AllowedFileExtensions.Any(x => string.Equals(x.TrimStart('.'), f.GetExtension().TrimStart('.'), StringComparison.OrdinalIgnoreCase)))
                        .ToList();
                }
                return uploadedFiles;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (Page.IsPostBack && FileUploaded != null)
            {
                foreach (var file in UploadedFiles)
                    FileUploaded(this, new FileUploadedEventArgs(file));
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            if (Page.Form != null)
                Page.Form.Enctype = "multipart/form-data";
        }

        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "file");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            if (AllowedFileExtensions.Length > 0)
                writer.AddAttribute("accept", string.Join(",", AllowedFileExtensions.Select(x => "." + x.TrimStart('.'))));
            if (MultipleFileSelection == AsyncUpload.MultipleFileSelection.Automatic)
                writer.AddAttribute("multiple", "multiple");
            if (InputSize > 0)
                writer.AddAttribute(HtmlTextWriterAttribute.Size, InputSize.ToString());
            if (!string.IsNullOrEmpty(Localization.Select))
                writer.AddAttribute(HtmlTextWriterAttribute.Title, Localization.Select);
            base.AddAttributesToRender(writer);
        }
    }
}

namespace Telerik.Web.UI.AsyncUpload
{
    public enum MultipleFileSelection
    {
        Disabled,
        Automatic
    }

    public enum UploadedFilesRendering
    {
        BelowFileInput,
        AboveFileInput
    }
}

namespace Telerik.Web.UI.Upload
{
    using System.Web;

    /// <summary>
    /// The progress of a long request, as the page reports it (there is no progress area here to
    /// show it); one per request.
    /// </summary>
    public class RadProgressContext
    {
        public static RadProgressContext Current
        {
            get
            {
                var items = HttpContext.Current.Items;
                return (RadProgressContext)(items[typeof(RadProgressContext)] ?? (items[typeof(RadProgressContext)] = new RadProgressContext()));
            }
        }

        public string CurrentOperationText { get; set; }
        public object SecondaryTotal { get; set; }
        public object SecondaryValue { get; set; }
        public object SecondaryPercent { get; set; }
    }
}
