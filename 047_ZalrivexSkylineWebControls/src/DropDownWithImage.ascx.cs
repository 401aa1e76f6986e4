/*
 * Shows a Telerik combo box with an image beside it. The image source is ImageFolder plus the
 * selected value. On first load the items are bound and a client-side onChange script is attached.
 * On every load the folder hidden field and the image path are refreshed.
 */
using System;

using Zalrivex.Skyline.Web.Entities;

namespace Zalrivex.Skyline.Web.Controls
{
    using System.Web.UI;

    using Zalrivex.Skyline.BusinessLayer.Managers.Utilities;

    using Telerik.Web.UI;

    public partial class WebControls_DropDownWithImage : ControlBase
    {
        private string imageFolder;

        public string ImageFolder
        {
            get { return imageFolder; }
            set { imageFolder = value; }
        }

        public RadComboBox DropDown
        {
            get { return itemsDropDown; }
            set { itemsDropDown = value; } 
        }

        protected override void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                itemsDropDown.Attributes.Add("onChange", "showImage()");
                try
                {
                    itemsDropDown.DataBind();
                }
                catch (ArgumentOutOfRangeException)
                {
                    // A bind that throws ArgumentOutOfRangeException is absorbed by clearing the
                    // selected value, which leaves no item chosen.
                    itemsDropDown.SelectedValue = string.Empty;
                }
            }

            hiddenImageFolder.Value = imageFolder;
            // For example, folder "img" and value "a.png" give "img/a.png".
            itemImage.Src = imageFolder + "/" + itemsDropDown.SelectedValue;
        }
    }
}
