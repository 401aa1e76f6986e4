/*
 * Lets the user choose how quotes are displayed from a toolbar dropdown and keeps the choice in
 * the user profile. At init a stylesheet link is inserted into the page head. Both init and load
 * then mark the dropdown button matching the current view and swap the dropdown's icon to suit.
 * Clicking a view button stores its argument in the profile and redirects to MyQuotes.aspx, so the
 * next request reads the new choice through ViewType. A host can bypass the profile by setting
 * QuoteViewIsCatalog, which makes ViewType return DefaultCatalogView.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;

using Zalrivex.Skyline.Library;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.EntityLayer.Site;
using Zalrivex.Skyline.EntityLayer.Customer;
using Zalrivex.Skyline.EntityLayer.Print;

using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Controls
{
    public partial class QuoteView : ControlBase
    {
        /// <summary>
        /// Holds the last parsed view; ViewType recomputes it on every read.
        /// </summary>
        private ViewType viewtype;
        protected RadToolBar toolbar;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            Literal stylesheet = new Literal();
            stylesheet.Text = @"<link rel='stylesheet' type='text/css' href='webcontrols/libraryview.css' />";
            // Requires the control's grandparent to contain a control with ID "head" to receive
            // the link.
            this.Parent.Parent.FindControl("head").Controls.Add(stylesheet);
            this.HighlightView();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            base.Page_Load(sender, e);
            this.HighlightView();
        }

        private void HighlightView()
        {
            // Only dropdown items are examined, and their buttons are matched by CommandArgument
            // with case ignored; each matched button gets a translated label. A button is checked
            // and the dropdown's icon replaced only when it matches the current ViewType, and
            // nothing here unchecks buttons.
            foreach(RadToolBarItem item in this.toolbar.Items)
            {
                if (item is RadToolBarDropDown)
                {
                    RadToolBarDropDown dropdown = (RadToolBarDropDown)item;
                    foreach (RadToolBarButton button in dropdown.Buttons)
                    {
                        // Do check box
                        if (button.CommandArgument.ToLower() == "detailsview")
                        {
                            button.Text = Translations.Website.ListView;
                            if (this.ViewType == ViewType.DetailsView)
                            {
                                button.Checked = true;
                                dropdown.ImageUrl = "~/images/LibraryToolBar/listview32x32.png";
                            }
                        }
                        if (button.CommandArgument.ToLower() == "listview")
                        {
                            button.Text = Translations.Website.DetailsView;
                            if (this.ViewType == ViewType.ListView)
                            {
                                button.Checked = true;
                                dropdown.ImageUrl = "~/images/LibraryToolBar/detailview32x32.png";
                            }                        
                        }
                        if (button.CommandArgument.ToLower() == "thumbsview")
                        {
                            button.Text = Translations.Website.ThumbsView;
                            if (this.ViewType == ViewType.ThumbsView)
                            {
                                button.Checked = true;
                                dropdown.ImageUrl = "~/images/LibraryToolBar/thumbview32x32.png";
                            }                        
                        }
                        if (button.CommandArgument.ToLower() == "bookview")
                        {
                            button.Text = Translations.Website.BookView;
                            if (this.ViewType == ViewType.BookView)
                            {
                                button.Checked = true;
                                dropdown.ImageUrl = "~/images/LibraryToolBar/book32x32new.png";
                            } 
                        }

                        if (button.CommandArgument.ToLower() == "catalogview")
                        {
                            button.Text = Translations.Website.CatalogView;
                            if (this.ViewType == ViewType.CatalogView)
                            {
                                button.Checked = true;
                                dropdown.ImageUrl = "~/images/LibraryToolBar/detailview32x32.png";
                            }
                        }
                    }
                }
            }
        }

        protected void toolbar_onButtonClick(object sender, RadToolBarEventArgs e)
        {
            if (e.Item is RadToolBarButton)
            {
                RadToolBarButton radToolbarButton = e.Item as RadToolBarButton;
                string commandName = radToolbarButton.CommandName;

                // Only the "view" command, matched with case ignored, is handled; other commands
                // do nothing.
                switch (commandName.ToLower())
                {
                    case "view":
                        // The argument must name a ViewType member, with case ignored, because the
                        // ViewType getter parses it on the next request.
                        this.Profile.QuoteView = radToolbarButton.CommandArgument;
                        Refresh();
                        break;
                }
            }
        }

        private void Refresh()
        {
            // Redirect ends the current response, so nothing after Refresh runs, and the reloaded
            // page shows the new view.
            Response.Redirect(@"MyQuotes.aspx");
        }

        /// <summary>
        /// Hides ControlBase ViewType to return state using profile properties
        /// </summary>
        public new ViewType ViewType
        {
            // For example, a profile value of "thumbsview" parses to ViewType.ThumbsView because
            // parsing ignores case. An empty value is first replaced by "CatalogView" and saved
            // back to the profile, and a name that is not a member makes Enum.Parse throw.
            get
            {
                // The catalog flag takes precedence and leaves the profile untouched.
                if (this.QuoteViewIsCatalog)
                    return this.DefaultCatalogView;

                if (this.Profile.QuoteView == "")
                    this.Profile.QuoteView = "CatalogView";

                this.viewtype = (ViewType)Enum.Parse(typeof(ViewType), this.Profile.QuoteView, true);
                return this.viewtype;
            }
        }
        /// <summary>
        /// Set by the host before ViewType is read; when it is true, DefaultCatalogView decides the
        /// view.
        /// </summary>
        public bool QuoteViewIsCatalog { get; set; }
        public ViewType DefaultCatalogView { get; set; }

    }
}
