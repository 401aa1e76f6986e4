/*
 * Lets a hosting page fill in a folder card's title, subtitle, description and special-offer text,
 * and set its colours as inline CSS. It also picks the folder image, swapping in a placeholder
 * when the given file is not on disk. The offer block shows only when ShowSpecialOffer is passed
 * true. Page_Load does nothing, so all content comes from these setter calls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class WebControls_ChiliFolder : System.Web.UI.UserControl
{
    #region public methods...

    public void FolderTitle(string title)
    {
        UxChiliFolderTitle.Text = title;
    }

    public void FolderSubTitle(string subTitle)
    {
        UxSubTitle.Text = subTitle;
    }

    public void FolderDescription(string text)
    {
        UxChiliFolderDescription.Text = text;
    }

    public void FolderSpecialOfferText(string text)
    {
        UxLabelOfferText.Text = text;
    }

    public void ShowSpecialOffer(bool show)
    {
        OfferTextBlock.Visible = show;
    }

    public void SpecialOfferColour(string c)
    {
        // c becomes the inline background-color value, so it must be a valid CSS colour such as
        // #ffcc00.
        OfferTextBlock.Style.Add("background-color", c);
    }

    public void FolderTitleColour(string c)
    {
        UxChiliFolderTitle.Style.Add("color", c);
    }

    public void FolderBgColour(string c)
    {
        UxBackgroundPanel.Style.Add("background-color", c);
    }

    public void FolderImage(string imagePath)
    {
        // The check runs against the mapped disk path, but src keeps the original virtual path.
        // For example, a missing file falls back to _NoImage.png.
        string mappedPath = Server.MapPath(imagePath);

        if (System.IO.File.Exists(mappedPath))
        {
            UxChiliFolderImage.Src = imagePath;
        }  //found      
        else
        {
            UxChiliFolderImage.Src = "~/images/ChiliImages/_NoImage.png";
        } // nothing found
    }
    #endregion
    
    #region controlEvents...

    protected void Page_Load(object sender, EventArgs e)
    {
    }

    #endregion
}
