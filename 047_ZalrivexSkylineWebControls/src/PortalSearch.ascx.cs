/*
 * Lists every portal returned by PortalManager in a drop-down whose values are portal ids,
 * optionally marks and selects the current portal, and forwards selection changes to PortalChanged
 * subscribers. PortalID and SelectCurrent must be set before BindPortals runs for the marking to
 * happen.
 */
namespace Zalrivex.Skyline.Web.Controls
{
    using System;

    using Zalrivex.Skyline.BusinessLayer;

    using Telerik.Web.UI;

    public partial class PortalSearch : ControlBase
    {
        public delegate void OnPortalChanged(object sender);
        private bool _selectcurrent;
        private string _inportalid;
        public event OnPortalChanged PortalChanged;

        public Guid SelectedPortalID
        {
            get
            {
                // Parses the selected item's value, which BindPortals fills from PortalId, into a
                // Guid.
                return new Guid(drpPortals.SelectedItem.Value);
            }
        }

        public string PortalID
        {
            set
            {
                _inportalid = value;
            }
        }

        public bool SelectCurrent
        {
            set
            {
                _selectcurrent = value;
            }
        }

        public void BindPortals()
        {
            drpPortals.DataSource = PortalManager.GetAllPortals();
            drpPortals.DataTextField = "PortalName";
            drpPortals.DataValueField = "PortalId";
            drpPortals.DataBind();
            if (_selectcurrent)
            {
                // Clears any existing selection so that only the current portal ends up selected,
                // and its text gains " (Current)".
                drpPortals.SelectedIndex = -1;
                var item = drpPortals.Items.FindItemByValue(_inportalid);
                item.Text = item.Text + " (Current)";
                item.Selected = true;
            }
        }


        protected void drpPortals_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Raised with this control as the sender.
            PortalChanged(this);
        }
    }
}
