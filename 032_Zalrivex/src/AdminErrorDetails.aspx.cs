using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Zalrivex.Skyline.EntityFramework;
using Zalrivex.Skyline.Web.Controls;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;
using ErrorDetails = Zalrivex.Skyline.EntityFramework.ErrorDetails;

/// <summary>
/// The admin error details page
/// </summary>
public partial class Admin_ErrorDetails : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage, System.Web.SessionState.IRequiresSessionState
{
    #region Protected Properties

    /// <summary>
    /// Gets the profile.
    /// </summary>
    protected new ProfileCommon Profile
    {
        get { return (ProfileCommon)Context.Profile; }
    }

    /// <summary>
    /// Gets the application instance.
    /// </summary>
    protected new global::ASP.global_asax ApplicationInstance
    {
        get { return (global::ASP.global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// Gets the master page.
    /// </summary>
    public new Zalrivex.Skyline.Web.Pages.MasterPage Master
    {
        get { return (Zalrivex.Skyline.Web.Pages.MasterPage)base.Master; }
    }

    #endregion

    #region Protected Methods

    /// <summary>
    /// Raises the <see cref="E:Init" /> event to initialize the page.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs"></see> object that contains the event data.</param>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        AllowHosts = true;
        AllowPortalAdmins = true;
    }

    /// <summary>
    /// Handles the OnSelectionChanged event of the PortalSelector.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs" /> instance containing the event data.</param>
    protected void PortalSelector_OnSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        UxGridErrors.Rebind();
    }

    /// <summary>
    /// Gets the selected portal id.
    /// </summary>
    protected Guid SelectedPortalId
    {
        get
        {
            // The selection is converted through its string form, so the Guid constructor throws
            // if that string is not a valid Guid.
            return new Guid(PortalSelector1.Selected.ToString());
        }
    }

    /// <summary>
    /// Loads the errors.
    /// </summary>
    private List<ErrorDetails> LoadErrors()
    {
        // Without a start date the range has no lower bound, so every earlier error matches.
        var startDate = DateTime.MinValue;
        if (UxStartDate.SelectedDate != null)
        {
            if (UxStartDate.SelectedDate != null)
            {
                startDate = UxStartDate.SelectedDate.Value;
            }
        }
        // Without an end date the range has no upper bound. The time is added only to a picked
        // date, so MaxValue is never pushed past its limit.
        var endDate = DateTime.MaxValue;
        if (UxEndDate.SelectedDate != null)
        {
            if (UxEndDate.SelectedDate != null)
            {

                endDate = UxEndDate.SelectedDate.Value;
                // The picker gives midnight of the chosen day. Adding 23:59:59 makes that whole
                // day part of the inclusive range, so an end date of the 5th ends at 23:59:59 on
                // the 5th.
                endDate = endDate.AddHours(23);
                endDate = endDate.AddMinutes(59);
                endDate = endDate.AddSeconds(59);
            }
        }
        using (var entities = new SkylineEntities())
        {

            // Results are filtered to the selected portal and date range and sorted newest first.
            var query = entities.ErrorDetails
                        .Where(ed => ed.PortalId == SelectedPortalId)
                        .Where(ed => ed.DateTime >= startDate && ed.DateTime <= endDate)
                        .OrderByDescending(ed => ed.DateTime);

            // ToList runs the query while the context is still open. A deferred query returned
            // from this block would fail once the context is disposed.
            var errorDetailsQuery = query.ToList();

            return errorDetailsQuery;

        }
    }

    /// <summary>
    /// Handles the OnNeedDataSource event of the UxGridErrors control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Telerik.Web.UI.GridNeedDataSourceEventArgs" /> instance containing the event data.</param>
    protected void UxGridErrors_OnNeedDataSource(object sender, GridNeedDataSourceEventArgs e)
    {
        (sender as RadGrid).DataSource = LoadErrors();
    }

    /// <summary>
    /// Handles the SelectedIndexChanged event of the UxGridErrors control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    protected void UxGridErrors_SelectedIndexChanged(object sender, EventArgs e)
    {
        foreach (GridDataItem item in UxGridErrors.SelectedItems)
        {
            // username is read but never used in this method.
            var username = item["Username"].Text;
            var errorId = item["ErrorId"].Text;
            var paiError = Guid.Empty;
            // Cells whose text is not a Guid are skipped, and the detail boxes keep their earlier
            // contents.
            if (Guid.TryParse(errorId, out paiError))
            {
                using (var entities = new SkylineEntities())
                {
                    var error = entities.ErrorDetails
                        .Where(ed => ed.ErrorId == paiError)
                        .FirstOrDefault();

                    if (error != null)
                    {
                        UxTextBoxStackTrace.Text = error.StackTrace;
                        UxTextBoxErrorMessage.Text = error.ErrorMessage;
                        UxTextBoxErrorPage.Text = error.ErrorPath;
                        if (!string.IsNullOrEmpty(error.InnerMessage))
                        {
                            UxTextBoxInnerError.Text = error.InnerMessage;
                        }
                        else
                        {
                            // A placeholder is shown so an empty inner error box is not mistaken
                            // for a missing load.
                            UxTextBoxInnerError.Text = "No inner error";
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Handles the SelectedDateChanged event of the UxStartDate control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs" /> instance containing the event data.</param>
    protected void UxStartDate_SelectedDateChanged(object sender, SelectedDateChangedEventArgs e)
    {
        if (UxStartDate.SelectedDate != null)
        {
            if (UxStartDate.SelectedDate != null)
            {
                // Setting MinDate stops an end date earlier than the start date from being picked.
                UxEndDate.MinDate = UxStartDate.SelectedDate.Value;
            }
        }
    }

    /// <summary>
    /// Handles the Click event of the UxButtonShowErrors control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
    protected void UxButtonShowErrors_Click(object sender, EventArgs e)
    {
        // Rebind raises NeedDataSource, which reloads the errors using the current dates and
        // portal.
        UxGridErrors.Rebind();
    }

    /// <summary>
    /// Handles the PageIndexChanged event of the UxGridErrors control.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="Telerik.Web.UI.GridPageChangedEventArgs" /> instance containing the event data.</param>
    protected void UxGridErrors_PageIndexChanged(object sender, GridPageChangedEventArgs e)
    {
        // The detail boxes are cleared so they do not show an error from a row that is no longer
        // on the current page.
        UxTextBoxStackTrace.Text = string.Empty;
        UxTextBoxErrorMessage.Text = string.Empty;
        UxTextBoxErrorPage.Text = string.Empty;
        UxTextBoxInnerError.Text = string.Empty;
    }
    #endregion
}
