namespace Zalrivex.Skyline.Web.Controls
{
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.Library;
    using Zalrivex.Skyline.Web.Pages;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;

    /// <summary>
    ///		Summary description for RoleSearch.
    /// </summary>
    public class RoleSearch : ControlBase
    {
        protected Label lblSearchText;
        protected RadTextBox txtSearch;
        protected ImageButton btnSearch;
        protected Label ResultsLabel;
        protected ListBox lstResults;
        protected Button btnClear;
        protected Button btnGet;

        public event OnUsersClicked UsersClicked;
        private bool preselect;

        /// <summary>
        /// Sets the selection mode of the list box.  
        /// Generally a control that calls this control will want to allow only single selection.
        /// </summary>
        public ListSelectionMode SelectionMode
        {
            // Write-only and applied at once to lstResults, so it must be set after the child
            // controls exist.
            set
            {
                this.lstResults.SelectionMode = value;
            }
        }

        public bool Preselect
        {
            set { this.preselect = value; }
        }

        protected override void Page_Load(System.Object sender, EventArgs e)
        {
            base.Page_Load(sender, e);

            // Runs the search once on first load only when Preselect was set before this point;
            // postbacks keep whatever the list already holds.
            if (!Page.IsPostBack && (this.preselect))
            {
                this.btnSearch_Click(this, new System.Web.UI.ImageClickEventArgs(0, 0));
            }

        }
        /// <summary>
        /// Writes every role name straight into the response, one per line, instead of filling
        /// lstResults; the list box stays as bound.
        /// </summary>
        protected void btnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            foreach (string rolename in System.Web.Security.Roles.GetAllRoles())
            {
                Response.Write(rolename + "<br />");
                
            }
        }

        protected void btnGet_Click(object sender, EventArgs e)
        {
            foreach (ListItem item in lstResults.Items)
            {
                // Compares each item's Selected flag and discards the result, so no selection is
                // gathered here.
                item.Selected.Equals(true);

            }

            // Always raises the event with an empty array; if no handler is attached, UsersClicked
            // is null and this throws.
            this.UsersClicked(this, new string[0]);
        }

        public delegate void OnUsersClicked(object sender, string[] results);
    }

}
