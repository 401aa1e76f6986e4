// Stand-in for Telerik.Web.UI's RadButton and its image and icon settings (Telerik UI for
// ASP.NET AJAX is not available here): a plain ImageButton, which posts back and raises Click and
// Command with its CommandArgument; the URL set through Image.ImageUrl is the picture shown.
// Without a picture it renders as a submit button with its Text; with a NavigateUrl the button goes
// to that address instead.
using System;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadButton : ImageButton
    {
        /// <summary>The caption (ImageButton keeps its Text protected).</summary>
        public new string Text
        {
            get { return base.Text; }
            set { base.Text = value; }
        }

        private ButtonImage image;

        public ButtonImage Image
        {
            get { return image ?? (image = new ButtonImage(this)); }
        }

        public ButtonIcon Icon { get; } = new ButtonIcon();

        public bool Checked
        {
            get { return (bool?)ViewState["Checked"] ?? false; }
            set { ViewState["Checked"] = value; }
        }

        public string NavigateUrl
        {
            get { return (string)ViewState["NavigateUrl"]; }
            set { ViewState["NavigateUrl"] = value; }
        }

        protected override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            if (postCollection[UniqueID] != null)
            {
                Page.RegisterRequiresRaiseEvent(this);
                return false;
            }
            return base.LoadPostData(postDataKey, postCollection);
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (!string.IsNullOrEmpty(NavigateUrl))
            {
                writer.Write("<a href=\"" + HttpUtility.HtmlAttributeEncode(ResolveClientUrl(NavigateUrl)) + "\">" + HttpUtility.HtmlEncode(Text) + "</a>");
                return;
            }
            if (!string.IsNullOrEmpty(ImageUrl))
            {
                base.Render(writer);
                return;
            }
            writer.AddAttribute(HtmlTextWriterAttribute.Type, "submit");
            writer.AddAttribute(HtmlTextWriterAttribute.Name, UniqueID);
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            writer.AddAttribute(HtmlTextWriterAttribute.Value, Text);
            if (!string.IsNullOrEmpty(CssClass))
                writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            if (!IsEnabled)
                writer.AddAttribute(HtmlTextWriterAttribute.Disabled, "disabled");
            if (!string.IsNullOrEmpty(OnClientClick))
                writer.AddAttribute(HtmlTextWriterAttribute.Onclick, OnClientClick);
            writer.RenderBeginTag(HtmlTextWriterTag.Input);
            writer.RenderEndTag();
        }
    }

    public class ButtonImage
    {
        private readonly RadButton owner;

        internal ButtonImage(RadButton owner)
        {
            this.owner = owner;
        }

        public string ImageUrl
        {
            get { return owner.ImageUrl; }
            set { owner.ImageUrl = value; }
        }
    }

    /// <summary>The small icon shown at the button's end.</summary>
    public class ButtonIcon
    {
        public string SecondaryIconUrl { get; set; }
        public string SecondaryIconCssClass { get; set; }
    }
}
