// Stand-in for Telerik.Web.UI's RadButton and its image settings (Telerik UI for ASP.NET AJAX is
// not available here): a plain ImageButton, which posts back and raises Command with its
// CommandArgument; the URL set through Image.ImageUrl is the picture shown.
using System;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadButton : ImageButton
    {
        private ButtonImage image;

        public ButtonImage Image
        {
            get { return image ?? (image = new ButtonImage(this)); }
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
}
