// Stand-in for Telerik.Web.UI's RadImageGallery and its ThumbnailsAreaSettings (Telerik UI for
// ASP.NET AJAX is not available here): given a DataSource of rows, it binds itself before it
// renders, as the real control does, and renders each row as an image (its field "ImageData") with
// its title ("Title") and description ("Description"); the client-side gallery is not rebuilt.
using System;
using System.Collections;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadImageGallery : WebControl
    {
        private ArrayList items;

        public RadImageGallery() : base(HtmlTextWriterTag.Div) { }

        public object DataSource { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public ImageGalleryThumbnailsAreaSettings ThumbnailsAreaSettings { get; } = new ImageGalleryThumbnailsAreaSettings();

        public override void DataBind()
        {
            items = new ArrayList();
            IEnumerable rows = DataSource is IListSource ? ((IListSource)DataSource).GetList() : DataSource as IEnumerable;
            if (rows == null)
                return;
            foreach (object row in rows)
            {
                items.Add(new[] { Convert.ToString(DataBinder.Eval(row, "ImageData")), Convert.ToString(DataBinder.Eval(row, "Title")), Convert.ToString(DataBinder.Eval(row, "Description")) });
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            if (items == null && DataSource != null)
                DataBind();
            base.OnPreRender(e);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (items == null)
                return;
            foreach (string[] item in items)
            {
                writer.Write("<figure><img src=\"" + HttpUtility.HtmlAttributeEncode(ResolveUrl(item[0])) + "\" alt=\"" + HttpUtility.HtmlAttributeEncode(item[1]) + "\" /><figcaption>" + HttpUtility.HtmlEncode(item[1]) + " " + HttpUtility.HtmlEncode(item[2]) + "</figcaption></figure>");
            }
        }
    }

    public class ImageGalleryThumbnailsAreaSettings
    {
        public Unit ThumbnailHeight { get; set; }
    }
}
