/*
 * Edits one piece of portal HTML content, chosen by a namespace id and a key on the query string,
 * in a Telerik rich editor. The editor's image and Flash managers are limited to the portal's own
 * image folder, which is created if absent. ASP.NET loads the page before its controls, so
 * Page_Load runs before the editor's Load handler; that handler needs the namespace and key to
 * fetch the cached value, or failing that the localised value for the user's language. An AJAX
 * request saves the edited HTML either to the current namespace or to every page namespace,
 * writing to both the translation store and the cached language table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;

using Telerik.Web.UI;


using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.Web.Pages;
using App_Code;

namespace Zalrivex.Skyline.Web.Pages
{   
    /// <summary>
    /// A page that displays a HTML based editor
    /// </summary>
    public partial class HTMLEditor : BasePage
    {
        protected string _namespace;            // The current namespace
        protected string key;                    // The line within the language file
    
        protected override void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Get the portal path
            var strPathPortalImages = Path.Combine("/PortalImages", base.PortalId.ToString());
            // Path.Combine joins with a backslash, so "/PortalImages\7" becomes the URL form
            // "/PortalImages/7".
            strPathPortalImages = strPathPortalImages.Replace("\\", "/");

            // If the path does not exist then create it
            if (!Directory.Exists(Server.MapPath(strPathPortalImages)))
            {
                Directory.CreateDirectory(Server.MapPath(strPathPortalImages));
            }

            RadEditor1.ImageManager.UploadPaths = new string[] { strPathPortalImages };
            RadEditor1.ImageManager.ViewPaths = new string[] { strPathPortalImages };
            RadEditor1.ImageManager.DeletePaths = new string[] { strPathPortalImages };

            RadEditor1.FlashManager.UploadPaths = new string[] { strPathPortalImages };
            RadEditor1.FlashManager.ViewPaths = new string[] { strPathPortalImages };
            RadEditor1.FlashManager.DeletePaths = new string[] { strPathPortalImages };

            // int.Parse throws when the namespace parameter is missing or not a number.
            _namespace = NamespaceManager.GetNamespaceName(int.Parse(Request.QueryString["namespace"]));
            key = Request.QueryString["key"];

            // is part of a layout
            if (key == "LeftBar" || key == "ContentTop" || key == "RightBar")
            {
                RemoveButton("SaveToAllPages");
            }
            RadEditor1.CssClasses.Add("contentBox", ".contentBox");
        }

        protected void RadEditor1_Load(object sender, EventArgs e)
        {

            if (!Page.IsPostBack)
            {
                CultureInfo ci = CultureInfo.GetCultureInfo(PreferenceHelper.GetUserLanguage());
                string s = getLanguageValueFromHashTable(_namespace, key);

                // #NONE-SET# marks a key with no cached value; the localised lookup is then called
                // with an empty string passed as its default.
                if (s != "#NONE-SET#")
                    RadEditor1.Content = s;
                else
                {
                    RadEditor1.Content = LocalisationManager.GetLocalisedValue(this.PortalId, ci.TwoLetterISOLanguageName, ci.Name, _namespace, key, "");
                }

            }
        }

        /// <summary>
        /// Resolve Html Paths
        /// </summary>
        /// <param name="html">HTML String</param>
        /// <returns>Resolved HTML</returns>
        private static string ResolveHtml(string html)
        {
            // The second Replace undoes the doubling caused by the first: "/PortalImages/7/a.png"
            // becomes "//PortalImages/7/a.png" and then "/PortalImages/7/a.png" again, while
            // "PortalImages/7/a.png" gains its leading slash.
            return html.Replace("PortalImages", "/PortalImages")
                .Replace("//PortalImages", "/PortalImages")
                .Replace("<embed pluginspage", "<br /><embed pluginspage");

        }




        /// <summary>
        /// On AJAX request call the associated events
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RadAjaxManager1_AjaxRequest(object sender, AjaxRequestEventArgs e)
        {
            if (e.Argument == "SavePage")
            {
                SaveToPage();
            }
            else if (e.Argument == "SaveToAllPages")
            {
                SaveToAllPages();
            }
            return;
        }

        /// <summary>
        /// Save the content to the current page
        /// </summary>
        public void SaveToPage()
        {
            string s = RadEditor1.Html.Trim();
            // youtube video fix
            if (s.ToLower().StartsWith("<object") || s.ToLower().StartsWith("<embed"))
            {
                s = "<br/>" + s;
            }
            // The cached table gets the same resolved HTML as the store, so later loads read what
            // was saved.
            LocalisationManager.SavePortalTranslation(this.PortalId, _namespace, key, ResolveHtml(s), "HTML", PreferenceHelper.GetUserLanguage());

            updateLanguageHashTableValue(_namespace, key, ResolveHtml(s));
        }

        /// <summary>
        /// Save the content to the all pages
        /// </summary>
        public void SaveToAllPages()
        {
            //get all the namespaces
            NamespaceCollection namespaces = NamespaceManager.GetPageNamespaces(true);
            string content = RadEditor1.Html.Trim();
            // youtube video fix
            if (content.ToLower().StartsWith("<object") || content.ToLower().StartsWith("<embed"))
            {
                content = "<br/>" + content;
            }

            // Content is resolved once, and the same HTML is then saved under this key in every
            // page namespace, in the user's language.
            content = ResolveHtml(content);
            foreach (NamespaceEntity value in namespaces)
            {
                LocalisationManager.SavePortalTranslation(this.PortalId, value.Name, key, content, "HTML", PreferenceHelper.GetUserLanguage());
                updateLanguageHashTableValue(value.Name, key, content);
            }
        }
        
        /// <summary>
        /// Removes buttons from various Telerik Editor Panels.
        /// </summary>
        /// <param name="name">Name of the tool to remove</param>
        private void RemoveButton(string name)
        {
            foreach (var item in RadEditor1.Tools)
            {
                // Each tool group is searched, and a match is removed from that group's own tool
                // list.
                var itemToBeReplaced = item.FindTool(name);

                if (itemToBeReplaced != null)
                {
                    item.Tools.Remove(itemToBeReplaced);
                }
            }
        }
    }
}
