/*
 * Renders a block of edit buttons that open HTML, CSS and column editors in named RadWindow
 * popups. A host page turns a button on by setting its click property, which also reveals the
 * enclosing div and attaches the given onclick script. During PreRender the control sets the div's
 * class. On a BasePage it also registers a drag-and-drop include and one JavaScript function per
 * editor, each building the editor URL from a configured path, the page's PageID and a key. Editor
 * URLs and the div style therefore take effect only if set before PreRender.
 */
namespace Zalrivex.Skyline.Web.Controls
{
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.EntityLayer;
    using Zalrivex.Skyline.Library;
    using Zalrivex.Skyline.Web.Pages;
    using System;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Zalrivex.Skyline.Translations;

    public class EditMode : ControlBase
    {
        protected Image btnHTML;
        protected Image btnStyle;
        protected Image btnColumnEditor;
        protected HtmlGenericControl divEditMode;
        /// <summary>
        /// These relative editor paths are passed through ResolveUrl in AddScript, so they resolve
        /// against this control's location rather than the requesting page's.
        /// </summary>
        protected string htmlEditor = "../HTMLEditor.aspx";
        protected string CSSEditor = "../CSSEditor.aspx";
        protected string ColumnEditor = "../ColumnCSSEditor.aspx";
        /// <summary>
        /// Default CSS class for divEditMode, replaceable through DivStyle any time before
        /// PreRender.
        /// </summary>
        protected string divstyle = "editmode";

        private bool showcolumneditor;

        public string HtmlClick
        {
            set 
            {
                // Setting any of the click properties is what makes divEditMode visible along with
                // its own button.
                divEditMode.Visible = true;
                btnHTML.Visible = true;
                btnHTML.Attributes.Add("onclick", value); 
            }
        }


        public string DivStyle
        {
            set
            {
                this.divstyle = value;
            }
        }

        public string HTMLEditorURL
        {
            set { this.htmlEditor = value; }

        }

        public string CSSEditorURL
        {
            set { this.CSSEditor = value; }

        }
        
        public string CSSClick
        {
            set 
            {
                String currenthost = HttpContext.Current.Request.Url.Host.ToLower();
                // The host is lowercased first, so a request to LocalHost qualifies, while any
                // other host hides the style button and leaves divEditMode as it was.
                if (currenthost == "localhost")
                {
                    divEditMode.Visible = true;
                    btnStyle.Visible = true;
                    btnStyle.Attributes.Add("onclick", value);
                }
                else
                {
                    // Only editable on development server!
                    btnStyle.Visible = false;
                }
            }
        }

        public string ColumnEditorClick
        {
            set
            {
                divEditMode.Visible = true;
                btnColumnEditor.Visible = true;
                btnColumnEditor.Attributes.Add("onclick", value);
            }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);

            // Applied here rather than in the DivStyle setter, so the last value set before
            // PreRender is the one rendered.
            this.divEditMode.Attributes.Add("class", this.divstyle);
            
            // AddScript casts Page to BasePage to read PageID, so the editor scripts are
            // registered only when this check passes; on other pages no editor functions are
            // emitted.
            BasePage page = this.Page as BasePage;
            if (page != null)
            {
                AddScript();
            }

            // Set on every PreRender from the translated EditHtml string, whether or not the HTML
            // button is visible.
            this.btnHTML.ToolTip = Website.EditHtml;

        }

        protected void AddScript()
        {


            // Include and check share the DragDropCode key, so several EditMode instances on one
            // page emit one script tag.
            if (!Page.ClientScript.IsClientScriptIncludeRegistered("DragDropCode"))
            {
                Page.ClientScript.RegisterClientScriptInclude("DragDropCode", ResolveUrl("../js/dragdrop.js"));
            }



            // Open The HTML Editor in a Popup Window
            if (!Page.ClientScript.IsClientScriptBlockRegistered("HtmlEditor"))
            {
              
                // Unlike the other two, this function shrinks the popup to 75 less than the free
                // script variables windowHeight and windowWidth when the window's own size reaches
                // them; e.g. a window 900 high with windowHeight 800 opens at 725.
                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "HtmlEditor", "<script type='text/javascript'>" +
                    "function HtmlEditor(key) {" +
                    "var manager = GetRadWindowManager();" +
                    "var win = manager.GetWindowByName('HTMLEditor');" +
                    "var winHeight=win.get_height();var winWidth=win.get_width(); " +
                    "if (win.get_height() >= windowHeight) {winHeight = windowHeight - 75;}" +
                    "if (win.get_width() >= windowWidth) {winWidth = windowWidth - 75;}" +
                    "win.SetUrl('" + ResolveUrl(this.htmlEditor) + "?namespace=" + ((BasePage)this.Page).PageID + "&key='+key);" +
                    "win.set_height(winHeight);" +
                    "win.set_width(winWidth);" +
                    "win.Show();}" +
                    "</script>");

            }

            // Open the CSS Editor in a popup window
            if (!Page.ClientScript.IsClientScriptBlockRegistered("CSSEditor"))
            {

                StringBuilder sb = new StringBuilder();
                sb.Append("<script type='text/javascript'>");
                sb.Append("function CSSEditor(key) {");
                sb.Append("var manager = GetRadWindowManager();");
                sb.Append("var win = manager.GetWindowByName('CSSEditor');");
                // The generated URL has the form resolved path?namespace=PageID&key=key, with
                // PageID fixed at render time and key supplied by the browser-side caller of
                // CSSEditor(key).
                sb.Append("win.SetUrl('" + ResolveUrl(this.CSSEditor) + "?namespace=" + ((BasePage)this.Page).PageID + "&key='+key);");
                sb.Append("win.Show();");
                sb.Append("}");
                sb.Append("</script>");

                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "CSSEditor", sb.ToString());

            }

            // ColumnEditor has no public setter, so this function always targets the default
            // ColumnCSSEditor.aspx path.
            if (!Page.ClientScript.IsClientScriptBlockRegistered("ColumnEditor"))
            {
                StringBuilder sb = new StringBuilder();
                sb.Append("<script type='text/javascript'>");
                sb.Append("function ColumnEditor(key) {");
                sb.Append("var manager = GetRadWindowManager();");
                sb.Append("var win = manager.GetWindowByName('ColumnEditor');");
                sb.Append("win.SetUrl('" + ResolveUrl(this.ColumnEditor) + "?namespace=" + ((BasePage)this.Page).PageID + "&key='+key);");
                sb.Append("win.Show();");
                sb.Append("}");
                sb.Append("</script>");

                Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ColumnEditor", sb.ToString());
            }

        }
    }

}
