namespace Zalrivex.Skyline.Web.Controls
{
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.Library;
    using Zalrivex.Skyline.Web.Pages;
    using System;
    using System.Collections.Generic;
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
        /// Fills lstResults with the role names that contain the search text.
        /// </summary>
        protected void btnSearch_Click(object sender, System.Web.UI.ImageClickEventArgs e)
        {
            lstResults.Items.Clear();
            foreach (string rolename in System.Web.Security.Roles.GetAllRoles())
            {
                if (rolename.IndexOf(txtSearch.Text ?? string.Empty, StringComparison.OrdinalIgnoreCase) >= 0)
                    lstResults.Items.Add(rolename);
                
            }
        }

        protected void btnGet_Click(object sender, EventArgs e)
        {
            List<string> selected = new List<string>();
            foreach (ListItem item in lstResults.Items)
            {
                // Gathers the text of each selected item.
                if (item.Selected)
                    selected.Add(item.Text);

            }

            // Raises the event with the selected roles; if no handler is attached, UsersClicked
            // is null and this throws.
            this.UsersClicked(this, selected.ToArray());
        }

        public delegate void OnUsersClicked(object sender, string[] results);
    }

}
