/*
 * Lists delivery templates in a GridView and lets an admin pick, through a radio button in each
 * row, the selected template for the portal in the selector. BindTemplates stores the id of the
 * currently selected template in the current field, which IsCurrent compares against. When
 * FormsCreator.UseDefault is true, templates are fetched with a null portal id and the selector is
 * hidden.
 */
using System;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using static Zalrivex.Skyline.Web.Pages.Global;
using Zalrivex.Skyline.Web.Security;

namespace Zalrivex.Skyline.Web.Pages.Admin
{
    using Controls = Zalrivex.Skyline.Web.Controls;
    public partial class Admin_PortalDeliveryTemplates : AdminBasePage
    {
        /// <summary>
        /// Stays Guid.Empty for the request unless BindTemplates finds a selected template.
        /// </summary>
        private Guid current;

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            AllowHosts = true;
            AllowPortalAdmins = true;
        }

        private void BindTemplates()
        {
            DeliveryTemplateEntity dTemplate = DeliveryTemplateManager.Selected(PortalSelector1.Selected);
            if (dTemplate != null)
            {
                current = dTemplate.DeliveryTemplateId;
            }
            if (Convert.ToBoolean(ConfigHelper.GetConfig(Global.GlobalConfigs, "FormsCreator.UseDefault", PortalId)))
            {
                GridView1.DataSource = DeliveryTemplateManager.GetTemplatesByPortalId(null);
                PortalSelector1.Visible = false;
            }
            else
            {
                GridView1.DataSource = DeliveryTemplateManager.GetTemplatesByPortalId(PortalSelector1.Selected);
            }
            GridView1.DataBind();
        }



        public void radSelect_CheckChanged(Object sender, EventArgs e)
        {
            RadioButton radio = (RadioButton)sender;
            // The radio button's parent's parent is cast to its GridViewRow, whose index finds the
            // row's data key.
            GridViewRow row = (GridViewRow)radio.Parent.Parent;
            DataKey key = GridView1.DataKeys[row.RowIndex];
            // The old selection is read before Select changes it, so its user templates can then
            // be deleted. Picking the template that is already selected still deletes its user
            // templates.
            DeliveryTemplateEntity oldTemplate = DeliveryTemplateManager.Selected(PortalSelector1.Selected);
            Guid templateId = new Guid(key.Values[0].ToString());

            DeliveryTemplateManager.Select(templateId, PortalSelector1.Selected);
            if (oldTemplate != null)
            {
                DeliveryTemplateManager.DeleteUserTemplates(oldTemplate.DeliveryTemplateId);
            }

            BindTemplates();
        }

        public void PortalSelector_SelectionChanged(Object sender, Controls.SelectionChangedEventArgs e)
        {
            BindTemplates();
        }

        public bool IsCurrent(Guid id)
        {
            return (id == current);
        }
    }
}
