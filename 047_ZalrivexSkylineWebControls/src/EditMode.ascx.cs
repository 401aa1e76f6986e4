/*
 * Renders an edit toolbar whose HTML, stylesheet and column buttons become visible when the host
 * sets their click scripts, and those setters also reveal the surrounding div. At pre-render the
 * div receives its CSS class. On a BasePage the control then registers a drag-and-drop script
 * include and three client functions, each opening a named RadWindow on the configured editor
 * page. The editor URLs and DivStyle are read only at pre-render, so setting them any time before
 * then changes the emitted markup and script.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Zalrivex.Skyline.Web.Pages;
using Zalrivex.Skyline.Translations;

namespace Zalrivex.Skyline.Web.Controls
{
    public partial class EditMode : ControlBase
    {
        protected System.Web.UI.WebControls.Image btnHTML;
        protected System.Web.UI.WebControls.Image btnStyle;
        protected System.Web.UI.WebControls.Image btnColumnEditor;
        protected HtmlGenericControl divEditMode;

        /// <summary>
        /// These paths are relative to this control, and AddScript resolves them with ResolveUrl,
        /// so a host page in another folder still gets a working path.
        /// </summary>
        protected string htmlEditor = "../HTMLEditor.aspx";
        protected string CSSEditor = "../CSSEditor.aspx";
        protected string ColumnEditor = "../ColumnCSSEditor.aspx";
        protected string divstyle = "editmode";
        private bool showcolumneditor;

        public string HtmlClick
        {
            set 
            {
                // Setting the script reveals both the container and its button; nothing in this
                // class hides them again.
                this.divEditMode.Visible = true;
                this.btnHTML.Visible = true;
                this.btnHTML.Attributes.Add("onclick", value); 
            }
        }

        public string DivStyle
        {
            set { this.divstyle = value; }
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
                // The host is lower-cased before comparing, so "LocalHost" also matches. On any
                // other host the button is hidden and the container's visibility is left
                // unchanged.
                string host = System.Web.HttpContext.Current.Request.Url.Host.ToLower();
                if (host == "localhost")
                {
                    this.divEditMode.Visible = true;
                    this.btnStyle.Visible = true;
                    this.btnStyle.Attributes.Add("onclick", value);
                }

                else
                {
                    this.btnStyle.Visible = false;
                }
            }
        }

        public string ColumnEditorClick
        {
            set
            {
                this.divEditMode.Visible = true;
                this.btnColumnEditor.Visible = true;
                this.btnColumnEditor.Attributes.Add("onclick", value);
            }
        }

        protected override void OnPreRender(System.EventArgs e)
        {
            base.OnPreRender(e);
            // The class is applied here, so a DivStyle set during load or in event handlers still
            // takes effect.
            this.divEditMode.Attributes.Add("class", this.divstyle);

            // The scripts cast the page to BasePage to read PageID, so they are registered only on
            // such pages; the tooltip below is set either way.
            if (this.Page as BasePage != null)
            {
                this.AddScript();
            }
            this.btnHTML.ToolTip = Website.EditHtml;
        }

        protected void AddScript()
        {
            // The include is keyed by name on the page, so several EditMode controls still emit a
            // single script tag.
            if (!this.Page.ClientScript.IsClientScriptIncludeRegistered("DragDropCode"))
            {
                this.Page.ClientScript.RegisterClientScriptInclude("DragDropCode", this.ResolveUrl("../js/dragdrop.js"));
            }

            if (!this.Page.ClientScript.IsClientScriptBlockRegistered("HtmlEditor"))
            {
                // Builds a client function HtmlEditor(key) that points the 'HTMLEditor' window at
                // the resolved editor URL, with namespace set to this page's PageID and the key
                // appended in the browser. For example, HtmlEditor('intro') opens the editor with
                // key=intro.
                StringBuilder htmlScript = new StringBuilder();

                htmlScript.Append("<script type='text/javascript'>");
                htmlScript.Append("function HtmlEditor(key) {");
                htmlScript.Append("var manager = GetRadWindowManager();");
                htmlScript.Append("var win = manager.GetWindowByName('HTMLEditor');");
                // Reads page-level windowHeight and windowWidth variables that this script does
                // not define. A window as tall or as wide as the viewport, or larger, is shrunk to
                // 75 less than it: a height of 800 with windowHeight 700 becomes 625, while a
                // smaller window keeps its size.
                htmlScript.Append("var winHeight=win.get_height();var winWidth=win.get_width(); if (win.get_height() >= windowHeight) {winHeight = windowHeight - 75;}if (win.get_width() >= windowWidth) {winWidth = windowWidth - 75;}");
                htmlScript.Append("win.SetUrl('" + this.ResolveUrl(this.htmlEditor) + "?namespace=" + ((BasePage)this.Page).PageID + "&key='+key);");
                htmlScript.Append("win.set_height(winHeight);win.set_width(winWidth);");
                htmlScript.Append("win.Show();");
                htmlScript.Append("}</script>");

                // The registration is keyed by this control's type and the name, so the
                // ClientScriptManager drops duplicate registrations from other EditMode instances.
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "HtmlEditor", htmlScript.ToString());
            }

            if (!this.Page.ClientScript.IsClientScriptBlockRegistered("CSSEditor"))
            {
                // Same pattern as HtmlEditor, but for the 'CSSEditor' window and with no size
                // clamping.
                StringBuilder cssScript = new StringBuilder();

                cssScript.Append("<script type='text/javascript'>");
                cssScript.Append("function CSSEditor(key) {");
                cssScript.Append("var manager = GetRadWindowManager();");
                cssScript.Append("var win = manager.GetWindowByName('CSSEditor');");
                cssScript.Append("win.SetUrl('" + this.ResolveUrl(this.CSSEditor) + "?namespace=" + ((BasePage)this.Page).PageID + "&key='+key);");
                cssScript.Append("win.Show();");
                cssScript.Append("}</script>");

                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "CSSEditor", cssScript.ToString());
            }

            if (!this.Page.ClientScript.IsClientScriptBlockRegistered("ColumnEditor"))
            {
                // Opens the 'ColumnEditor' window on the column stylesheet page, again passing
                // PageID as namespace and the caller's key.
                StringBuilder cssScript = new StringBuilder();
                cssScript.Append("<script type='text/javascript'>");
                cssScript.Append("function ColumnEditor(key) {");
                cssScript.Append("var manager = GetRadWindowManager();");
                cssScript.Append("var win = manager.GetWindowByName('ColumnEditor');");
                cssScript.Append("win.SetUrl('" + this.ResolveUrl(this.ColumnEditor) + "?namespace=" + ((BasePage)this.Page).PageID + "&key='+key);");
                cssScript.Append("win.Show();");
                cssScript.Append("}</script>");

                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), "ColumnEditor", cssScript.ToString());
            }
        }
    }
}
