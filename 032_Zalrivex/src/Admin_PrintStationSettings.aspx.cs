/*
 * Lets an admin pick a portal and loads that portal's print station settings. Changing the
 * selection looks up the portal, stores its id in a hidden field, and then calls LoadSettings.
 * LoadSettings reads the id back from that field and builds a query that joins the portal's print
 * station links to the stations and to their preferences.
 */
using System;
using System.Linq;
using Zalrivex.Skyline.Web.Controls;
using Zalrivex.Skyline.Web.Pages.Admin;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.EntityFramework;

public partial class Admin_PrintStationSettings : AdminBasePage
{
    /// <summary>
    /// Override method to set AllowHosts to true
    /// </summary>
    /// <param name="e"></param>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        // Assigned after base.OnInit, so this value replaces anything the base initialisation set.
        this.AllowHosts = true;
    }
    protected Guid SelectedPortalId
    {
        get
        {
            // The selector value goes through ToString into a Guid, so a value that is not a Guid
            // string throws a FormatException.
            var selectedPortalId = new Guid(this.PortalSelector1.Selected.ToString());
            return selectedPortalId;
        }
    }
    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        var portalEntity = PortalManager.GetPortal(this.SelectedPortalId);
        // The hidden field keeps the portal id across postbacks, and LoadSettings reads it, so it
        // must be written before that call.
        hidPortalId.Value = portalEntity.PortalId.ToString();
        this.LoadSettings();
    }

    private void LoadSettings()
    {
        // An empty hidden field makes new Guid throw, so this method depends on a portal having
        // been selected first.
        Guid portalId = new Guid(hidPortalId.Value);

        using (var dbContext = new SkylineEntities())
        {
            // Inner joins throughout: a station linked to the portal but with no preference row
            // drops out, and each preference row for a station yields its own result row.
            var printStationData = dbContext.PrintStationPortals.Where(psp => psp.PortalId == portalId)
                .Join(dbContext.Printstations, psp => psp.PrintStationId, ps => ps.PrintstationId, (psp, ps) => new { psp = psp, ps = ps })
                .Join(dbContext.PrintStationPreference, stationPortal => stationPortal.psp.PrintStationId, pref => pref.PrintStationId, (stationPortal, pref) => new { PrintstationId = stationPortal.ps.PrintstationId, ServerName = stationPortal.ps.ServerName, Preferences = stationPortal.ps.Preferences, LockJobs = pref.LockJobs, ShowPs = pref.ShowPs, ShowAllJobs = pref.ShowAllJobs, OnlyShowAllocatedJobs = pref.OnlyShowAllocatedJobs, HideAllocatedToOtherPs = pref.HideAllocatedToOtherPs });
        }
    }
}
