/*
 * Dropdown for choosing a portal. BindPortals fills it from PortalManager with every portal's name
 * and id, optionally marking and selecting the current one, and a selection change is relayed as
 * the PortalChanged event. SelectedPortalID reads the chosen item back as a Guid.
 */
namespace Zalrivex.Skyline.Web.Controls
{
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.EntityLayer;
    using Zalrivex.Skyline.Web.Pages;
    using System;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using Telerik.Web.UI;

    /// <summary>
    ///		Summary description for PortalSearch.
    /// </summary>
    public class PortalSearch : ControlBase
    {
        protected Label SelectPortalLabel;
        protected RadComboBox drpPortals;

        public event OnPortalChanged PortalChanged;
        private bool _selectcurrent;
        private string _inportalid;

        public delegate void OnPortalChanged(object sender);

        public Guid SelectedPortalID
        {
            // Requires a selected item whose value is GUID text, as bound from PortalId.
            get { return new Guid(this.drpPortals.SelectedItem.Value); }
        }
        public string PortalID
        {
            set { _inportalid = value; }
        }

        public bool SelectCurrent
        {
            set { _selectcurrent = value; }
        }

        public void BindPortals()
        {
            this.drpPortals.DataSource = PortalManager.GetAllPortals();
            this.drpPortals.DataTextField = "PortalName";
            this.drpPortals.DataValueField = "PortalId";
            this.drpPortals.DataBind();
            // PortalID and SelectCurrent must be set before calling, and PortalID must match an
            // item's value, since the found item is used without a null check.
            if (_selectcurrent)
            {
                drpPortals.SelectedIndex = -1;
                RadComboBoxItem portalitem = drpPortals.Items.FindItemByValue(_inportalid);
                portalitem.Text += " (Current)";
                portalitem.Selected = true;
            }
            
        }

        protected void drpPortals_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Forwards the combo's change to subscribers; a PortalChanged handler must be attached
            // before any selection changes.
            this.PortalChanged(this);
        }

    }

}
