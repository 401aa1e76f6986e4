/*
 * Serves a user page whose editor icon and delete button appear only while the master page is in
 * edit mode. On first load it wires the client-side click handlers. On every load it hooks the
 * master's PreRender, so visibility is set after postback events have run.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Zalrivex.Skyline.Web.Pages
{
    public partial class UserPage : BasePage
    {
        protected Image editorModeImage;
        protected ImageButton deleteButton;
        protected Literal test;

        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            Master.LanguageHasChanged += new MasterPageLanguageChanged(MasterPage_LanguageChanged);

            if (!IsPostBack)
            {
                string menuId = Request.QueryString["menuId"];
                // JavaScriptStringEncode escapes menuId so it stays inside the single-quoted
                // argument of openUserPage.
                editorModeImage.Attributes.Add("OnClick", string.Format("openUserPage('{0}')", HttpUtility.JavaScriptStringEncode(menuId)));
                test.Mode      = LiteralMode.PassThrough;
                test.Text      = "TODO:";

                // The handler returns the result of confirm_delete(), so a false result stops the
                // click from posting back to DeleteClick.
                deleteButton.Attributes.Add("onclick", "return confirm_delete();");
            }
            Master.PreRender += new EventHandler(Master_PreRender);            
        }

        private void Master_PreRender(object sender, EventArgs e)
        {
            SetEditVisibility();            
        }

        protected void DeleteClick(object sender, ImageClickEventArgs e)
        {
            Response.Redirect("/");
        }

        private void SetEditVisibility()
        {
            // Both controls follow the same IsEditMode flag, read from the master cast to
            // MasterPage.
            MasterPage master = (MasterPage)Page.Master;
            editorModeImage.Visible = master.IsEditMode;
            deleteButton.Visible    = master.IsEditMode;
        }


    }
}
