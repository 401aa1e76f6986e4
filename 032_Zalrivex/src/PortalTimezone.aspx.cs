/*
 * Lets hosts and portal admins choose a time zone for the portal picked in the portal selector,
 * and shows the current time in that zone. CreateUi fills the dropdown with the machine's system
 * time zones. LoadSettings reads the portal's "Portal.Timezone" config value, selects the matching
 * dropdown item and writes the converted current time into the time label. The select button saves
 * the chosen zone id for the same portal and redirects to the current URL. LoadSettings can only
 * select something once the dropdown items exist, so CreateUi has to run before it.
 */
using System;
using System.Collections.ObjectModel;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityLayer;
using Telerik.Web.UI;

public partial class Admin_PortalTimezone : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState
{
    protected Zalrivex.Skyline.Web.Controls.WebControls_AdminHeader adminheader;
    protected Zalrivex.Skyline.Web.Controls.WebControls_PortalSelector PortalSelector1;
    protected System.Web.UI.WebControls.Label UxLabelPanelHeading;
    protected System.Web.UI.HtmlControls.HtmlGenericControl PanelHeading;
    protected RadLabel UxLabelHeading;
    protected RadDropDownList UxDropdownTimeZones;
    protected RadLabel UxLabelCurrentTime;
    protected RadLabel UxLocalTimeValue;
    protected RadButton UxButtonSelect;

    protected new ProfileCommon Profile
    {
        get { return this.Context.Profile as ProfileCommon; }
    }

    protected new global::ASP.global_asax ApplicationInstance
    {
        get { return this.Context.ApplicationInstance as global::ASP.global_asax; }
    }

    /// <summary>
    /// Get the MasterPage
    /// </summary>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return ((Zalrivex.Skyline.Web.Pages.MasterPage)base.Master); }
    }

    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        this.AllowHosts = true;
        this.AllowPortalAdmins = true;
    }

    private void CreateUi()
    {
        // Each item shows the zone's DisplayName but stores its Id, because the Id is the value
        // saved to config and later passed to ConvertTimeBySystemTimeZoneId.
        ReadOnlyCollection<TimeZoneInfo> timezones = TimeZoneInfo.GetSystemTimeZones();
        foreach (var t in timezones)
        {
            var item = new DropDownListItem();
            item.Text = t.DisplayName;
            item.Value = t.Id;
            UxDropdownTimeZones.Items.Add(item);
        }

    }

    private void Translate()
    {
    }

    protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
    {
        PortalManager.GetPortal(this.SelectedPortalId);
        this.LoadSettings();
    }

    private void LoadSettings()
    {
        // A missing config value falls back to "GMT Standard Time". If the stored id has no
        // matching dropdown item, for example when the list is empty, the selection and the time
        // label are left as they are.
        string timezone = Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.GetConfigString("Portal.Timezone", this.SelectedPortalId, this.GetEfContext()) ?? "GMT Standard Time";
        if (this.UxDropdownTimeZones.FindItemByValue(timezone) != null)
        {
            // ClearSelection comes first so that only the stored zone ends up selected.
            this.UxDropdownTimeZones.ClearSelection();
            this.UxDropdownTimeZones.FindItemByValue(timezone).Selected = true;


            // Converts the server's local clock into the stored zone. With the server on UTC at
            // 12:00 and "Tokyo Standard Time" stored, the label shows 21:00.
            var timeZoneLocal = TimeZoneInfo.ConvertTimeBySystemTimeZoneId(DateTime.Now, TimeZoneInfo.Local.Id, timezone);

            // Uses a 24-hour clock with full day and month names.
            this.UxLocalTimeValue.Text = timeZoneLocal.ToString("dddd dd MMMM yyyy HH:mm");
        }
    }

    protected Guid SelectedPortalId
    {
        get
        {
            // Throws if the selector has nothing selected or its value is not a GUID string.
            return new Guid(this.PortalSelector1.Selected.ToString());
        }
    }

    protected void UxButtonSelect_Click(object sender, EventArgs e)
    {
        if (this.UxDropdownTimeZones.SelectedItem != null)
        {
            // SelectedValue is the zone Id placed in Value by CreateUi.
            string timezone = this.UxDropdownTimeZones.SelectedValue;
            Zalrivex.Skyline.DatabaseLayer.Helpers.ConfigHelper.SaveConfigString("Portal.Timezone", timezone, this.SelectedPortalId, this.GetEfContext());
            // Redirecting re-requests the same URL, so the postback state is dropped after the
            // save.
            Response.Redirect(Request.RawUrl);
        }
    }
}
