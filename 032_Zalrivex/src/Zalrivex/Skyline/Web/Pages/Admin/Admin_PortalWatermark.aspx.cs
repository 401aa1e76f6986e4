/*
 * Holds one watermark per portal: its text, angle, font size, colour and opacity, edited through
 * combo boxes and a colour picker. InitializeValues fills the combo boxes with fixed choices and a
 * default colour. BindWatermarks loads the first watermark of the portal chosen in PortalSelector1
 * into the controls and keeps its id in HfPortal. ButtonSave_Click reads HfPortal back to choose
 * its path: a non-empty id updates that watermark after a portal ownership check, and Guid.Empty
 * inserts a new one. The combo boxes need their items before BindWatermarks runs, or no stored
 * value can be selected.
 */
namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using Zalrivex.Skyline.BusinessLayer;
    using Zalrivex.Skyline.SqlServerDataLayer;
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Zalrivex.Skyline.EntityClasses;
    using Zalrivex.Skyline.Library;
    using Telerik.Web;
    using Telerik.Web.UI;
    using SD.LLBLGen.Pro.ORMSupportClasses;
    using System.Web.UI.WebControls.WebParts;
    using System.Xml.Serialization;
    using Zalrivex.Skyline.DatabaseLayer;
    using System.Globalization;
    using Zalrivex.Skyline.HelperClasses;
    using Zalrivex.Skyline.DatabaseLayer.Helpers;
    using Zalrivex.Skyline.EntityFramework;
    using System.Drawing;

    public class Admin_PortalWatermark : Zalrivex.Skyline.Web.Pages.AdminBasePage, System.Web.SessionState.IRequiresSessionState
    {
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader AdminHeader1;
        protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
        protected System.Web.UI.WebControls.GridView GridView1;
        protected System.Web.UI.WebControls.Label WatermarkTextLabel;
        protected System.Web.UI.WebControls.Label AngleLabel;
        protected System.Web.UI.WebControls.Label SizeLabel;
        protected System.Web.UI.WebControls.Label ColourLabel;
        protected System.Web.UI.WebControls.Label OpacityLabel;
        protected System.Web.UI.WebControls.HiddenField HfPortal;
        protected Telerik.Web.UI.RadTextBox TextBoxWatermark;
        protected Telerik.Web.UI.RadComboBox ddlAngle;
        protected Telerik.Web.UI.RadComboBox ddlFontSize;
        protected Telerik.Web.UI.RadColorPicker RadColorPicker1;
        protected Telerik.Web.UI.RadComboBox ddlFontOpacity;
        protected System.Web.UI.WebControls.Button ButtonSave;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;

        /// <summary>
        /// Typed accessors over the untyped context profile, application instance and master page,
        /// cast to this application's own types.
        /// </summary>
        protected new ProfileCommon Profile
        {
            get { return (ProfileCommon)this.Context.Profile; }
        }

        protected new ASP.global_asax ApplicationInstance
        {
            get { return (ASP.global_asax)this.Context.ApplicationInstance; }
        }

        new public Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get { return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master)); }
        }

        protected override void OnInit(EventArgs e)
        {
            // Both access flags are set after base.OnInit returns, so they take the place of any
            // value the base initialisation left.
            base.OnInit(e);

            base.AllowHosts = true;
            base.AllowPortalAdmins = true;
        }

        private void InitializeValues()
        {
            // Each angle becomes an item whose value is the invariant number string, such as "45",
            // and whose text adds a degree sign; the value is what ButtonSave_Click stores in
            // FontFamily and what BindWatermarks matches against.
            var angles = new[] {0, 10, 20, 30, 45, 60, 90};
            foreach (var angle in angles)
            {
                var radComboBoxItem = new RadComboBoxItem
                                          {
                                              Text = angle + "°", Value = angle.ToString(CultureInfo.InvariantCulture),
                                          };
                this.ddlAngle.Items.Add(radComboBoxItem);
            }

            var sizes = new[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 36, 48, 72, 150 };
            foreach (var size in sizes)
            {
                var radComboBoxItem = new RadComboBoxItem
                {
                    Text = size.ToString(CultureInfo.InvariantCulture),
                    Value = size.ToString(CultureInfo.InvariantCulture),
                };
                this.ddlFontSize.Items.Add(radComboBoxItem);
            }

            // Opacity 0 is shown as "Solid" but keeps the value "0", and 30 is shown as "30%" with
            // the value "30"; saving parses the value with Convert.ToInt32 into Alpha.
            var opacities = new[] {0, 10, 20, 30, 40, 50, 60, 70, 80, 90 };
            foreach (var opacity in opacities)
            {
                if (opacity == 0)
                {
                    var radComboBoxItem = new RadComboBoxItem
                    {
                        Text = "Solid",
                        Value = opacity.ToString(CultureInfo.InvariantCulture),
                    };
                    this.ddlFontOpacity.Items.Add(radComboBoxItem);
                }
                else
                {
                    var radComboBoxItem = new RadComboBoxItem
                    {
                        Text = opacity.ToString(CultureInfo.InvariantCulture) + "%",
                        Value = opacity.ToString(CultureInfo.InvariantCulture),
                    };
                    this.ddlFontOpacity.Items.Add(radComboBoxItem);
                }
            }

            // Only a starting colour: BindWatermarks replaces it when the portal already has a
            // watermark.
            this.RadColorPicker1.SelectedColor = Color.Red; 
        }

        public void radSelect_CheckChanged(object sender, EventArgs e)
        {
            RadioButton rdb = (RadioButton)sender;
            // The cast assumes the radio button sits in a cell directly inside a GridViewRow.
            // Whichever row is picked, the method just reloads the watermark for the selected
            // portal.
            GridViewRow gvr = (GridViewRow)rdb.Parent.Parent;

            var dataKey = this.GridView1.DataKeys[gvr.RowIndex];
            BindWatermarks();
        }

        public void PortalSelector1_SelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            BindWatermarks();
        }

        private void BindWatermarks()
        {
            // Reset first, so that a portal with no watermark leaves Guid.Empty and the next save
            // inserts instead of updating the previous portal's watermark.
            this.HfPortal.Value = Guid.Empty.ToString();
            var wms = WatermarkManager.GetPortalWatermark(PortalSelector1.Selected);
            if (wms != null && wms.Count > 0)
            {
                // Only the first watermark of the list is shown or edited.
                var wm = (WatermarkEntity)wms[0];
                this.HfPortal.Value = wm.WatermarkId.ToString();
                var text = wm.Text;
                // The angle is kept in the FontFamily field, which ButtonSave_Click fills from
                // ddlAngle.
                var angle = wm.FontFamily;
                var size = wm.Size;
                var opacity = wm.Alpha;

                var red = wm.Red;
                var green = wm.Green;
                var blue = wm.Blue;
                // FromArgb with three channels gives an opaque colour; the opacity lives apart in
                // Alpha and goes to ddlFontOpacity. For example 255, 0, 0 gives pure red.
                var colour = Color.FromArgb(red, green, blue);
                this.RadColorPicker1.SelectedColor = colour;

                this.TextBoxWatermark.Text = text;

                // Each scan first selects item 0, then walks all items, and a later match
                // overrides an earlier one. A stored size of 14 matches "14" at index 5; a value
                // not in the list leaves 0°, size 8 or Solid selected.
                int i = 0;
                this.ddlAngle.SelectedIndex = 0;
                foreach (RadComboBoxItem item in this.ddlAngle.Items)
                {
                    if (item.Value == angle)
                    {
                        this.ddlAngle.SelectedIndex = i;
                    }
                    i++;
                }
                i = 0;
                this.ddlFontSize.SelectedIndex = 0;
                foreach (RadComboBoxItem item in this.ddlFontSize.Items)
                {
                    if (item.Value == size.ToString())
                    {
                        this.ddlFontSize.SelectedIndex = i;
                    }
                    i++;
                }
                i = 0;
                this.ddlFontOpacity.SelectedIndex = 0;
                foreach (RadComboBoxItem item in this.ddlFontOpacity.Items)
                {
                    if (item.Value == opacity.ToString())
                    {
                        this.ddlFontOpacity.SelectedIndex = i;
                    }
                    i++;
                }

            }

        }

        /// <summary>
        /// HfPortal carries the watermark id set by BindWatermarks. A real id takes the update
        /// path, and Guid.Empty takes the insert path.
        /// </summary>
        protected void ButtonSave_Click(object sender, EventArgs e)
        {
            // new Guid throws FormatException when the hidden field does not hold a GUID string.
            var portalId = new Guid(this.HfPortal.Value); ;
            if (portalId != Guid.Empty)
            {
                // The hidden id is the watermark's key; the fetch loads its stored PortalId for
                // the check below.
                var wm = new WatermarkEntity(portalId); ;
                using (var adapter = new DataAccessAdapter())
                {
                    adapter.FetchEntity(wm);
                }

                bool belongsToPortal;
                // A host is matched against the portal chosen in the selector, and anyone else
                // against the page's own PortalId. On a mismatch the method returns without saving
                // and without any message.
                if (Zalrivex.Skyline.Web.Pages.Global.IsHost())
                {
                    belongsToPortal = wm.PortalId == PortalSelector1.Selected;
                }
                else
                {
                    belongsToPortal = wm.PortalId == this.PortalId;
                }

                if (!belongsToPortal)
                {
                    return;
                }

                using (var adapter = new DataAccessAdapter())
                {
                    // Alpha and Size come from Convert.ToInt32 on the selected values, and the
                    // colour channels from the picker's R, G and B bytes. This path does not
                    // rebind, so the controls keep the values just posted.
                    wm.Text = this.TextBoxWatermark.Text;
                    wm.FontFamily = this.ddlAngle.SelectedValue;
                    wm.Alpha = Convert.ToInt32(this.ddlFontOpacity.SelectedValue);
                    wm.Red = RadColorPicker1.SelectedColor.R;
                    wm.Green = RadColorPicker1.SelectedColor.G;
                    wm.Blue = RadColorPicker1.SelectedColor.B;
                    wm.Size = Convert.ToInt32(this.ddlFontSize.SelectedValue);
                    adapter.SaveEntity(wm);
                }
            }
            else
            {
                // A new watermark gets its portal by the same host rule as the ownership check
                // above.
                var wm = new WatermarkEntity();
                if (Zalrivex.Skyline.Web.Pages.Global.IsHost())
                {
                    wm.PortalId = PortalSelector1.Selected;
                }
                else
                {
                    wm.PortalId = this.PortalId;
                }
                wm.Text = this.TextBoxWatermark.Text;
                wm.FontFamily = this.ddlAngle.SelectedValue;
                wm.Alpha = Convert.ToInt32(this.ddlFontOpacity.SelectedValue);
                wm.Red = RadColorPicker1.SelectedColor.R;
                wm.Green = RadColorPicker1.SelectedColor.G;
                wm.Blue = RadColorPicker1.SelectedColor.B;
                wm.Size = Convert.ToInt32(this.ddlFontSize.SelectedValue);

                using (var adapter = new DataAccessAdapter())
                {
                    adapter.SaveEntity(wm);
                }
                // Rebinding loads the new row's id into HfPortal, so the next save updates it
                // rather than inserting a second watermark.
                BindWatermarks();
            }
        }

        /// <summary>
        /// Fills the field labels from the translation resources.
        /// </summary>
        private void Translate()
        {
            WatermarkTextLabel.Text = Zalrivex.Skyline.Translations.Website.WatermarkText;
            AngleLabel.Text = Zalrivex.Skyline.Translations.Common.Angle;
            ColourLabel.Text = Zalrivex.Skyline.Translations.Common.Colour;
            SizeLabel.Text = Zalrivex.Skyline.Translations.Common.Size;
            OpacityLabel.Text = Zalrivex.Skyline.Translations.Common.Opacity;
        }

    }
}
