/*
 * An admin page that edits one text watermark per portal: its text, angle, font size, colour and
 * opacity. BindWatermarks reads the selected portal's watermark list, shows the first entry, and
 * writes its id into the HfPortal hidden field. ButtonSave_Click reads that field back to choose
 * between updating the fetched entity and inserting a new one, so the hidden field is the state
 * shared between loading and saving. Host users work on the portal picked in PortalSelector1,
 * other users on the page's PortalId. The dropdowns must be filled by InitializeValues before
 * binding, otherwise no saved value can be matched.
 */
namespace Zalrivex.Skyline.Web.Pages.Admin
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;
    using System.Web;
    using System.Web.SessionState;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;

    using Zalrivex.Skyline;

    using SD.LLBLGen.Pro.ORMSupportClasses;

    using Telerik.Web.UI;
    using System.Web.Security;
    using Zalrivex.Skyline.BusinessLayer;


	public partial class Admin_PortalWatermark : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, IRequiresSessionState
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
        protected RadTextBox TextBoxWatermark;
        protected RadComboBox ddlAngle;
        protected RadComboBox ddlFontSize;
        protected Telerik.Web.UI.RadColorPicker RadColorPicker1;
        protected RadComboBox ddlFontOpacity;
        protected System.Web.UI.WebControls.Button ButtonSave;
        protected Zalrivex.Skyline.Web.Controls.WebControls_AdminFooter AdminFooter1;
        

        protected new global::ProfileCommon Profile
        {
            get
            {
                return ((global::ProfileCommon)(this.Context.Profile));
            }
        }
        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
        public new Zalrivex.Skyline.Web.Pages.MasterPage Master
        {
            get
            {
                return ((Zalrivex.Skyline.Web.Pages.MasterPage)(base.Master));
            }
        }

        #region Web Form Designer generated code
        override protected void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }
		
		#endregion

        /// <summary>
        /// Fills the three dropdowns from fixed arrays, with the display text decorated and Value
        /// kept as the plain number string, because BindWatermarks matches on Value and the save
        /// path parses it with Convert.ToInt32; for example angle 45 shows "45°" with Value "45".
        /// </summary>
        void InitializeValues()
        {
            // Angle dropdown
            int[] angles = { 0, 10, 20, 30, 45, 60, 90 };
            foreach (int angle in angles)
            {
                RadComboBoxItem item2 = new RadComboBoxItem();
                item2.Text = angle.ToString() + "°";
                item2.Value = angle.ToString();
                ddlAngle.Items.Add(item2);
            }

            // Fontsize DropDown
            int[] fontsizes = { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 36, 48, 72, 150 };
            foreach (int fontsize in fontsizes)
            {
                RadComboBoxItem item2 = new RadComboBoxItem();
                item2.Text = fontsize.ToString();
                item2.Value = fontsize.ToString();
                ddlFontSize.Items.Add(item2);
            }

            // Opacity DropDown
            int[] opacities = { 0, 10, 20, 30, 40, 50, 60, 70, 80, 90 };
            foreach (int opacity in opacities)
            {
                // Opacity 0 is labelled "Solid" and the rest "n%", but Value is always the bare
                // number, so 30 shows "30%" and saves as 30.
                RadComboBoxItem item2;
                if (opacity == 0)
                {
                    item2 = new RadComboBoxItem();
                    item2.Text = "Solid";
                    item2.Value = opacity.ToString();
                    ddlFontOpacity.Items.Add(item2);
                } else
                {
                    item2 = new RadComboBoxItem();
                    item2.Text = opacity.ToString() + "%";
                    item2.Value = opacity.ToString();
                    ddlFontOpacity.Items.Add(item2);

                }
            }
            // Default colour for a portal with no watermark; BindWatermarks replaces it when one
            // exists.
            RadColorPicker1.SelectedColor = Color.Red;

        }        

        /// <summary>
        /// Expects the radio button to sit directly in a cell of a GridView row, so
        /// rb.Parent.Parent is the row; it reads that row's data key and then rebinds the watermark
        /// form.
        /// </summary>
        public void radSelect_CheckChanged(Object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            GridViewRow gvrow = (GridViewRow)rb.Parent.Parent;
            DataKey moduleKey = GridView1.DataKeys[gvrow.RowIndex];
            BindWatermarks();
        }

        /// <summary>
        /// Rebinding on a portal change makes the form and hidden id follow the newly selected
        /// portal.
        /// </summary>
        public void PortalSelector1_SelectionChanged(Object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
        {
            BindWatermarks();
        }           

        

        void BindWatermarks()
        {
            HiddenField hf = this.HfPortal;
            // Reset to the empty Guid first, so a portal with no watermark makes the next save
            // insert instead of overwriting the previous portal's record.
            hf.Value = Guid.Empty.ToString();
            
            Zalrivex.Skyline.HelperClasses.EntityCollection Watermarks = Zalrivex.Skyline.BusinessLayer.WatermarkManager.GetPortalWatermark(PortalSelector1.Selected);

            if (Watermarks != null && Watermarks.Count > 0)
            {
                // Only the first watermark in the list is shown and edited.
                Zalrivex.Skyline.EntityClasses.WatermarkEntity Watermark = (Zalrivex.Skyline.EntityClasses.WatermarkEntity)Watermarks[0];
                HfPortal.Value = Watermark.WatermarkId.ToString();
                string watText = Watermark.Text;
                // The angle is kept in the FontFamily column; both save paths write
                // ddlAngle.SelectedValue back into it.
                string angle = Watermark.FontFamily;
                int fontsize = Watermark.Size;
                int opacity = Watermark.Alpha;

                int red = Watermark.Red;
                int green = Watermark.Green;
                int blue = Watermark.Blue;
                // The picker colour is always fully opaque (alpha 255); transparency is handled
                // separately through Alpha and the opacity dropdown, e.g. red 0, green 128, blue
                // 255 gives an opaque blue.
                Color col = Color.FromArgb(255, red, green, blue);
                RadColorPicker1.SelectedColor = col;

                TextBoxWatermark.Text = watText;
                int cnt = 0;
                // Each lookup starts at index 0, so a stored value not in the list falls back to
                // the first item; if several items matched, the last one would win. Font size 14,
                // for example, ends at index 5.
                ddlAngle.SelectedIndex = 0;
                foreach (RadComboBoxItem item in this.ddlAngle.Items)
                {
                    if (item.Value == angle)
                    {
                        ddlAngle.SelectedIndex = cnt;
                    }
                    cnt++;
                }
                cnt = 0;
                ddlFontSize.SelectedIndex = 0;
                foreach (RadComboBoxItem item in this.ddlFontSize.Items)
                {
                    if (item.Value == fontsize.ToString())
                    {
                        ddlFontSize.SelectedIndex = cnt;
                    }
                    cnt++;
                }

                cnt = 0;
                ddlFontOpacity.SelectedIndex = 0;

                foreach (RadComboBoxItem item in this.ddlFontOpacity.Items)
                {
                    if (item.Value == opacity.ToString())
                    {
                        ddlFontOpacity.SelectedIndex = cnt;
                    }
                    cnt++;
                }
            }
        }

        protected void ButtonSave_Click(object sender, EventArgs e)
        {
            // The Guid constructor throws if the hidden field holds text that is not a Guid, so
            // the field must only be written by BindWatermarks.
            Guid watermarkId = new Guid(HfPortal.Value);
            if (watermarkId != Guid.Empty)
            {
                Zalrivex.Skyline.EntityClasses.WatermarkEntity watermark = new Zalrivex.Skyline.EntityClasses.WatermarkEntity(watermarkId);
                using (Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
                {
                    // Loading the stored row first means the portal check below uses the saved
                    // PortalId, not anything posted by the page.
                    adapter.FetchEntity(watermark);
                }
                // Hosts may only edit a watermark of the portal in the selector; portal admins
                // only one of their own PortalId.
                bool belongsToPortal = Zalrivex.Skyline.Web.Pages.Global.IsHost()
                    ? watermark.PortalId == PortalSelector1.Selected
                    : watermark.PortalId == PortalId;
                if (!belongsToPortal)
                {
                    // A mismatch ends the request silently, with nothing saved and no message
                    // shown.
                    return;
                }
                using (Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
                {

                    watermark.Text = TextBoxWatermark.Text;
                    watermark.FontFamily = ddlAngle.SelectedValue;
                    watermark.Alpha = Convert.ToInt32(ddlFontOpacity.SelectedValue);
                    // The colour components are stored as separate 0–255 values taken from the
                    // picker's Color bytes.
                    watermark.Red = RadColorPicker1.SelectedColor.R;
                    watermark.Green = RadColorPicker1.SelectedColor.G;
                    watermark.Blue =RadColorPicker1.SelectedColor.B;

                    watermark.Size = Convert.ToInt32(ddlFontSize.SelectedValue);
                    // Saves the fetched entity with the edited fields; this path does not rebind,
                    // since the hidden id stays valid.
                    adapter.SaveEntity(watermark);
                }
            }
            else
            {
                // Insert path, used when no watermark was bound for the portal.
                Zalrivex.Skyline.EntityClasses.WatermarkEntity wpWatermark = new Zalrivex.Skyline.EntityClasses.WatermarkEntity();
                if (Zalrivex.Skyline.Web.Pages.Global.IsHost())
                {
                    wpWatermark.PortalId = PortalSelector1.Selected;
                } else
                {
                    wpWatermark.PortalId = PortalId;
                }
                wpWatermark.Text = TextBoxWatermark.Text;
                wpWatermark.FontFamily = ddlAngle.SelectedValue;
                wpWatermark.Alpha = Convert.ToInt32(ddlFontOpacity.SelectedValue);
                wpWatermark.Red = RadColorPicker1.SelectedColor.R;
                wpWatermark.Green = RadColorPicker1.SelectedColor.G;
                wpWatermark.Blue = RadColorPicker1.SelectedColor.B;

                wpWatermark.Size = Convert.ToInt32(ddlFontSize.SelectedValue);
                using (Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter adapter = new Zalrivex.Skyline.SqlServerDataLayer.DataAccessAdapter())
                {
                    adapter.SaveEntity(wpWatermark);
                }
                // Rebinding puts the new watermark's id into HfPortal, so a second click updates
                // this row instead of inserting another one.
                BindWatermarks();
            }
        }
        
        /// <summary>
        /// Sets the field labels from the translation resources, so their text comes from the
        /// Website and Common translation sets rather than the markup.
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
