/*
 * Lets a user choose a system time zone for the portal picked in the portal selector, stores its
 * Id under the "Portal.Timezone" config key for that portal, and shows the current time in that
 * zone. CreateUi fills the dropdown with every time zone the server knows. LoadSettings then
 * selects the stored zone, so the list must be filled before it runs or nothing is selected.
 * Changing the portal reloads the settings, and the button saves the chosen Id and reloads the
 * page.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Collections.ObjectModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityLayer.Modules;
using Zalrivex.Skyline.Library.Utils;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.EntityLayer.Configuration;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Library;
using System.Web.Services;
using Telerik.Web.UI;
using Zalrivex.Skyline.Setup;
using Zalrivex.Skyline.Web.Pages.Admin;

public partial class Admin_PortalTimezone : AdminBasePage
{
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        AllowHosts = true;
        AllowPortalAdmins = true;
    }
    private void CreateUi()
    {
        ReadOnlyCollection<TimeZoneInfo> tzCollection = TimeZoneInfo.GetSystemTimeZones();

        foreach (TimeZoneInfo tzInfo in tzCollection)
        {

            DropDownListItem itemTimeZone = new DropDownListItem();
            itemTimeZone.Text = tzInfo.DisplayName;
            // The Value is the zone Id rather than its display name, because LoadSettings looks
            // items up by Id and the button saves the Id.
            itemTimeZone.Value = tzInfo.Id;
            UxDropdownTimeZones.Items.Add(itemTimeZone);
        }
    }
    private void Translate()
    {

    }

    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        PortalManager.GetPortal(SelectedPortalId);
        this.LoadSettings();
    }

    private void LoadSettings()
    {
        // A missing setting falls back to "GMT Standard Time". A stored Id that is not in the list
        // leaves both the selection and the time label as they were.
        string selectedTimeZone = ConfigHelper.GetConfigString("Portal.Timezone", SelectedPortalId, GetEfContext()) ?? "GMT Standard Time";
        if (UxDropdownTimeZones.FindItemByValue(selectedTimeZone) != null)
        {
            // The selection is cleared first so that only the stored zone ends up selected.
            UxDropdownTimeZones.ClearSelection();
            UxDropdownTimeZones.FindItemByValue(selectedTimeZone).Selected = true;

            // Converts the server's local clock to the chosen zone. For example, a server on UTC
            // at 12:00 shows 13:00 for "GMT Standard Time" while that zone is on summer time.
            DateTime selectedDateTime = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.Now, TimeZoneInfo.Local.Id, selectedTimeZone);
            UxLocalTimeValue.Text = selectedDateTime.ToString("dddd dd MMMM yyyy HH:mm");
        }
    }

    protected Guid SelectedPortalId
    {
        get
        {
            // The Guid constructor throws if the selector's value is not in GUID form.
            return new Guid(PortalSelector1.Selected.ToString());
        }
    }

    protected void UxButtonSelect_Click(object sender, EventArgs e)
    {
        if (UxDropdownTimeZones.SelectedItem != null)
        {
            string tzValue = UxDropdownTimeZones.SelectedValue;
            ConfigHelper.SaveConfigString("Portal.Timezone", tzValue, SelectedPortalId, GetEfContext());
            // Redirecting to the same URL reloads the page with a GET, so the new setting is read
            // back and a refresh does not resubmit the form.
            Response.Redirect(Request.RawUrl);
        }
       
    }
    
}
