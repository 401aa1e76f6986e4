/*
 * Loads, edits and saves a portal's smart calendar settings as per-portal config strings, and
 * renders a calendar that marks closed days and colours each date by its stored capacity. The
 * portal id is kept in the hidPortalId hidden field: choosing a portal writes it and then calls
 * LoadSettings, and the day renderer, the date editor and the save handler all read it.
 * LoadSettings also copies the amber and red thresholds into hidden fields, which
 * UxCalendar_DayRender parses for every cell, while the weekday checkboxes decide which days are
 * disabled. Picking a date loads that date's capacity override into an editor. Saving validates
 * the thresholds, writes every setting plus that override, refreshes the hidden thresholds and
 * clears the selection.
 */
using System;
using System.Globalization;
using eWorld.UI;
using App_Code;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.Web.Pages;
using System.Web.UI;
using System.Web.UI.WebControls;
using Telerik.Web.UI;
using Telerik.Web.UI.Calendar;
using Zalrivex.Skyline.Web.Pages.Admin;
using DayRenderEventArgs = Telerik.Web.UI.Calendar.DayRenderEventArgs;

public partial class Admin_SmartCalendar : AdminBasePage
{
    #region Overrides

    /// <summary>
    /// The two AdminBasePage flags are set only after base.OnInit has returned.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        this.AllowHosts = true;
        this.AllowPortalAdmins = true;
    }

    #endregion

    #region Private Methods
    /// <summary>
    /// AbbreviatedDayNames starts with Sunday at index 0, so Monday to Saturday use indices 1 to 6
    /// and Sunday uses 0. The labels follow the user's language from PreferenceHelper, not the
    /// server culture.
    /// </summary>
    private void Translate()
    {
        AdminTitle.Text = "Smart Calendar";
        var culture = new CultureInfo(PreferenceHelper.GetUserLanguage());
        var dayName = culture.DateTimeFormat.AbbreviatedDayNames;
        UxCheckBoxMonday.Text = dayName[1];
        UxCheckBoxTuesday.Text = dayName[2];
        UxCheckBoxWednesday.Text = dayName[3];
        UxCheckBoxThursday.Text = dayName[4];
        UxCheckBoxFriday.Text = dayName[5];
        UxCheckBoxSaturday.Text = dayName[6];
        UxCheckBoxSunday.Text = dayName[0];
    }

    /// <summary>
    /// Fills the editor controls from the portal's config strings, keyed by hidPortalId, which must
    /// already hold a Guid string or the Guid constructor throws. Boolean keys are compared against
    /// the literal "False", so a missing or empty key leaves its checkbox ticked. Text keys fall
    /// back to a built-in default when they are empty.
    /// </summary>
    private void LoadSettings()
    {
        var ctx = GetEfContext();
        var portalid = new Guid(hidPortalId.Value);
        var value = ConfigHelper.GetConfigString("SmartCalendar.UseCalendar", portalid, ctx);
        UxCalendarPanel.Enabled = value != "False";
        UxCheckBoxShowCalendar.Checked = value != "False";

        value = ConfigHelper.GetConfigString("SmartCalendar.MondayWorkday", portalid, ctx);
        UxCheckBoxMonday.Checked = value != "False";
        value = ConfigHelper.GetConfigString("SmartCalendar.TuesdayWorkday", portalid, ctx);
        UxCheckBoxTuesday.Checked = value != "False";
        value = ConfigHelper.GetConfigString("SmartCalendar.WednesdayWorkday", portalid, ctx);
        UxCheckBoxWednesday.Checked = value != "False";
        value = ConfigHelper.GetConfigString("SmartCalendar.ThursdayWorkday", portalid, ctx);
        UxCheckBoxThursday.Checked = value != "False";
        value = ConfigHelper.GetConfigString("SmartCalendar.FridayWorkday", portalid, ctx);
        UxCheckBoxFriday.Checked = value != "False";
        value = ConfigHelper.GetConfigString("SmartCalendar.SaturdayWorkday", portalid, ctx);
        UxCheckBoxSaturday.Checked = value != "False";
        value = ConfigHelper.GetConfigString("SmartCalendar.AllowJobsToday", portalid, ctx);
        UxCheckBoxAllowToday.Checked = value != "False";

        value = ConfigHelper.GetConfigString("SmartCalendar.SundayWorkday", portalid, ctx);
        UxCheckBoxSunday.Checked = value != "False";
        value = ConfigHelper.GetConfigString("SmartCalendar.CheckoutHeading", portalid, ctx);
        UxTextBoxCheckoutHeading.Text = string.IsNullOrEmpty(value) ? Zalrivex.Skyline.Translations.Website.CheckOrderDetailsBeforeConfirm : value;
        value = ConfigHelper.GetConfigString("SmartCalendar.LowCapacityMessage", portalid, ctx);
        UxTextBoxWarning.Text = string.IsNullOrEmpty(value) ? "Your order exceeds the print capacity for this date. Please select another date" : value;
        value = ConfigHelper.GetConfigString("SmartCalendar.UserPrompt", portalid, ctx);
        UxTextboxUserPrompt.Text = string.IsNullOrEmpty(value) ? "Select Date Required" : value;
        value = ConfigHelper.GetConfigString("SmartCalendar.Mandatory", portalid, ctx);
        // Unlike the other flags, Mandatory is ticked only when the stored value is exactly
        // "True", so a missing key leaves it off. The prompt colour follows that result.
        UxCheckboxRed.Checked = value == "True";
        UxTextboxUserPrompt.ForeColor = (UxCheckboxRed.Checked) ? System.Drawing.Color.Red : System.Drawing.Color.Black;
        UxTextboxJobsPerDay.Text = ConfigHelper.GetConfigString("SmartCalendar.PrintCapacity", portalid, ctx);
        // These text keys and LeadDays are read with the portal id taken from hidPortalId, like
        // the rest of the method.
        value = ConfigHelper.GetConfigString("SmartCalendar.DateAvailableText", portalid, ctx);
        UxTextboxDateAvailable.Text = string.IsNullOrEmpty(value) ? "Date available" : value;
        value = ConfigHelper.GetConfigString("SmartCalendar.ReducedPrintingCapacityText", portalid, ctx);
        UxTextBoxDateGreen.Text = string.IsNullOrEmpty(value) ? "Printing capacity" : value;
        value = ConfigHelper.GetConfigString("SmartCalendar.LowPrintingCapacityText", portalid, ctx);
        UxTextBoxDateAmber.Text = string.IsNullOrEmpty(value) ? "Low printing capacity" : value;
        value = ConfigHelper.GetConfigString("SmartCalendar.DateNotAvailableText", portalid, ctx);
        UxTextBoxDateRed.Text = string.IsNullOrEmpty(value) ? "Date not available" : value;
        value = ConfigHelper.GetConfigString("SmartCalendar.Closed", portalid, ctx);
        UxTextBoxDateClosed.Text = string.IsNullOrEmpty(value) ? "Closed or date in the past" : value;
        // The amber threshold goes into the ThresholdAmber hidden field as well as the editor,
        // because UxCalendar_DayRender parses the hidden field. An empty value there leaves amber
        // unset when the calendar renders.
        ThresholdAmber.Value = ConfigHelper.GetConfigString("SmartCalendar.ThresholdAmber", portalid, ctx);
        UxNumericTextBoxAmber.Text = ThresholdAmber.Value;
        value = ConfigHelper.GetConfigString("SmartCalendar.ThresholdRed", portalid, ctx);
        // An empty red threshold is stored in the hidden field as "0", so DayRender parses it as
        // 0. An allocation of 0 is caught by the grey branch first, so only a negative allocation
        // can reach the red branch in that case.
        if (string.IsNullOrEmpty(value))
        {
            value = "0";
        }
        ThresholdRed.Value = value;
        UxNumericTextBoxRed.Text = ThresholdRed.Value;
        UxNumericLeadTime.Text = ConfigHelper.GetConfigString("SmartCalendar.LeadDays", portalid, ctx);
    }
    #endregion

    #region (Event) Handlers
    /// <summary>
    /// Runs for each day cell as the calendar renders, and later stages override earlier ones. Past
    /// dates get the disabled class. Today is then disabled or left enabled according to the
    /// allow-today box. A weekday whose workday box is unticked is disabled and made unselectable
    /// through DisableDay. Last, a stored per-date capacity override, if it parses as a number, is
    /// shown under the day number and coloured by threshold.
    /// </summary>
    protected void UxCalendar_DayRender(object sender, DayRenderEventArgs e)
    {
        var portalid = new Guid(hidPortalId.Value);
        DateTime theDate = e.Day.Date;
        e.Cell.CssClass = "calendar-day";

        if (theDate < DateTime.Today)
        {
            e.Cell.CssClass = "calendar-day-disabled";
        }

        if (theDate == DateTime.Today && !UxCheckBoxAllowToday.Checked)
        {
            e.Cell.CssClass = "calendar-day-disabled";
        }
        if (theDate == DateTime.Today && UxCheckBoxAllowToday.Checked)
        {
            e.Cell.CssClass = "calendar-day";
        }

        // A date matches at most one of these seven checks. A match on an unticked weekday
        // overrides whatever class was set above.
        if (e.Day.Date.DayOfWeek == DayOfWeek.Monday && !UxCheckBoxMonday.Checked)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
        }
        if (e.Day.Date.DayOfWeek == DayOfWeek.Tuesday && !UxCheckBoxTuesday.Checked)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
        }
        if (e.Day.Date.DayOfWeek == DayOfWeek.Wednesday && !UxCheckBoxWednesday.Checked)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
        }

        if (e.Day.Date.DayOfWeek == DayOfWeek.Thursday && !UxCheckBoxThursday.Checked)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
        }

        if (e.Day.Date.DayOfWeek == DayOfWeek.Friday && !UxCheckBoxFriday.Checked)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
        }
        if (e.Day.Date.DayOfWeek == DayOfWeek.Saturday && !UxCheckBoxSaturday.Checked)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
        }
        if (e.Day.Date.DayOfWeek == DayOfWeek.Sunday && !UxCheckBoxSunday.Checked)
        {
            UxCalendar.SpecialDays.Add(DisableDay(e));
        }

        // Per-date overrides use this key with a yyyy-MM-dd suffix, the same format
        // UxCalendar_SelectionChanged and UxButtonSave_Click build.
        var key = "SmartCalendar.SpecialDay" + theDate.ToString("yyyy-MM-dd");
        int? amber = null;
        int? red = null;
        int? jobsPerDay = null;
        int? allocation = null;
        int result;

        // Thresholds come from the hidden fields, not from the numeric editors, so they reflect
        // the last load or save and ignore unsaved edits.
        if ((int.TryParse(ThresholdAmber.Value, out result)))
        {
            amber = result;
        }
        if ((int.TryParse(ThresholdRed.Value, out result)))
        {
            red = result;
        }

        // Total capacity is also read from stored config, not from the editor, through a fresh
        // GetEfContext call for each cell.
        string capacity = ConfigHelper.GetConfigString("SmartCalendar.PrintCapacity", portalid, GetEfContext());
        if ((int.TryParse(capacity, out result)))
        {
            jobsPerDay = result;
        }

        capacity = ConfigHelper.GetConfigString(key, portalid, GetEfContext());
        if ((int.TryParse(capacity, out result)))
        {
            allocation = result;
        }
        // Only dates whose stored override parses as an integer get a label. An empty override,
        // which is saved when the value matched the default, fails TryParse and leaves the cell
        // plain.
        if (allocation != null)
        {
            var pct = new Label
            {
                Text = e.Day.Date.Day + "<br/>" + capacity
            };
            e.Cell.Controls.Add(pct);
            // The branches are tried in order and the first match wins. With red 2, amber 5 and
            // capacity 10, an allocation of 0 is grey, 2 is red, 4 is amber, 7 is green, and 10 or
            // more gets no colour. A null threshold skips its branch.
            if (allocation == 0)
            {
                //set to grey out a date
                pct.Attributes.Add("style", "background-color: #d0d0d0");
            }
            else if (red != null && allocation <= red)
            {
                //red times
                pct.Attributes.Add("style", "background-color: #FF5043");
            }
            else if (amber != null && allocation <= amber)
            {
                //amber times -less than or equal amber threshold
                pct.Attributes.Add("style", "background-color: #FFC107");
            }
            else if (jobsPerDay != null && allocation < jobsPerDay)
            {
                //less than jobs per day then
                pct.Attributes.Add("style", "background-color: #90EE90");
            }
        }
    }

    /// <summary>
    /// Sets the cell's class to disabled and returns a RadCalendarDay for that date with
    /// IsSelectable false. The caller adds it to SpecialDays, so the date cannot be picked.
    /// </summary>
    private RadCalendarDay DisableDay(DayRenderEventArgs e)
    {
        e.Cell.CssClass = "calendar-day-disabled";
        return new RadCalendarDay
        {
            Date = e.Day.Date,
            IsSelectable = false,
        };
    }

    /// <summary>
    /// Year 1 is the no-selection marker, which UxButtonSave_Click sets after saving, so nothing is
    /// loaded in that case. Otherwise the date's stored override fills the editor. Without an
    /// override, the default capacity text is shown in grey on white as a placeholder.
    /// </summary>
    protected void UxCalendar_SelectionChanged(object sender, SelectedDatesEventArgs e)
    {
        var date = UxCalendar.SelectedDate;
        if (date.Year == 1) return;
        UxTextboxSelected.Enabled = true;
        UxLabelSelectedTitle.Text = date.ToString("D");
        var ctx = GetEfContext();
        var portalid = new Guid(hidPortalId.Value);
        var key = "SmartCalendar.SpecialDay" + UxCalendar.SelectedDate.ToString("yyyy-MM-dd");
        var value = ConfigHelper.GetConfigString(key, portalid, ctx);
        if (!string.IsNullOrEmpty(value))
        {
            UxTextboxSelected.Text = value;
        }
        else
        {
            UxTextboxSelected.Text = UxTextboxJobsPerDay.Text;
            UxTextboxSelected.BackColor = System.Drawing.Color.White;
            UxTextboxSelected.ForeColor = System.Drawing.Color.Gray;
        }
        UxLabelSavedOk.Visible = false;
    }

    /// <summary>
    /// Resolves the chosen portal and writes its id to hidPortalId before calling LoadSettings.
    /// LoadSettings reads that field, so this order is required.
    /// </summary>
    protected void PortalSelector_OnSelectionChanged(object sender, Zalrivex.Skyline.Web.Controls.SelectionChangedEventArgs e)
    {
        var portal = Zalrivex.Skyline.BusinessLayer.PortalManager.GetPortal(SelectedPortalId);
        hidPortalId.Value = portal.PortalId.ToString();
        LoadSettings();
    }

    /// <summary>
    /// Parses the selector's current value as a Guid. A value that is not a Guid string makes the
    /// constructor throw.
    /// </summary>
    protected Guid SelectedPortalId
    {
        get { return new Guid(PortalSelector1.Selected.ToString()); }
    }

    /// <summary>
    /// Validates before writing anything. Capacity is required, amber and red must each be below
    /// capacity, and red must be below amber. With capacity 10, amber 10 is rejected, amber 6 with
    /// red 6 is rejected, and amber 6 with red 3 passes. A comparison with a null nullable value is
    /// false, so an empty amber or red skips its checks.
    /// </summary>
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        var capacity = UxTextboxJobsPerDay.Value;
        var amber = UxNumericTextBoxAmber.Value;
        var red = UxNumericTextBoxRed.Value;
        if (capacity == null)
        {
            AjaxPanel.Alert("Please enter an value for the Total Printing Capacity");
            return;
        }
        if ((amber != null) && (amber >= capacity))
        {
            AjaxPanel.Alert("The Amber Level for Prints per Day must be less than the Total Printing Capacity");
            return;
        }

        if ((red != null) && (red >= capacity))
        {
            AjaxPanel.Alert("The Red Level for Prints per Day must be less than the Total Printing Capacity");
            return;
        }

        if ((red != null) && (red >= amber))
        {
            AjaxPanel.Alert("The Red Level for Prints per Day must be less than the Amber Level ");
            return;
        }


        // Every key is written under the portal in hidPortalId, using the same keys that
        // LoadSettings reads back.
        var ctx = GetEfContext();
        var portalid = new Guid(hidPortalId.Value);
        ConfigHelper.SaveConfigString("SmartCalendar.UseCalendar", UxCheckBoxShowCalendar.Checked.ToString(), portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.MondayWorkday", UxCheckBoxMonday.Checked.ToString(), portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.TuesdayWorkday", UxCheckBoxTuesday.Checked.ToString(), portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.WednesdayWorkday", UxCheckBoxWednesday.Checked.ToString(), portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.ThursdayWorkday", UxCheckBoxThursday.Checked.ToString(), portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.FridayWorkday", UxCheckBoxFriday.Checked.ToString(), portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.SaturdayWorkday", UxCheckBoxSaturday.Checked.ToString(), portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.SundayWorkday", UxCheckBoxSunday.Checked.ToString(), portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.AllowJobsToday", UxCheckBoxAllowToday.Checked.ToString(), portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.CheckoutHeading", UxTextBoxCheckoutHeading.Text, portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.LowCapacityMessage", UxTextBoxWarning.Text, portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.UserPrompt", UxTextboxUserPrompt.Text, portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.Mandatory", UxCheckboxRed.Checked.ToString(), portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.PrintCapacity", UxTextboxJobsPerDay.Text, portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.ThresholdAmber", UxNumericTextBoxAmber.Text, portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.ThresholdRed", UxNumericTextBoxRed.Text, portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.DateAvailableText", UxTextboxDateAvailable.Text, portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.ReducedPrintingCapacityText", UxTextBoxDateGreen.Text, portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.LowPrintingCapacityText", UxTextBoxDateAmber.Text, portalid, ctx);
        var val = UxTextBoxDateRed.Text;
        if (string.IsNullOrEmpty(val)) val = "0";
        ConfigHelper.SaveConfigString("SmartCalendar.DateNotAvailableText", val, portalid, ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.Closed", UxTextBoxDateClosed.Text, portalid, ctx);
        // The per-date override is written only while a date is selected. A value equal to the
        // default capacity is stored as empty, so DayRender shows no label for that date and
        // SelectionChanged falls back to the default.
        if (UxCalendar.SelectedDate.Year > 1)
        {
            var key = "SmartCalendar.SpecialDay" + UxCalendar.SelectedDate.ToString("yyyy-MM-dd");
            if (UxTextboxJobsPerDay.Text != UxTextboxSelected.Text)
            {
                ConfigHelper.SaveConfigString(key, UxTextboxSelected.Text, portalid, ctx);
            }
            else
            {
                ConfigHelper.SaveConfigString(key, string.Empty, portalid, ctx);
            }
        }
        ConfigHelper.SaveConfigString("SmartCalendar.LeadDays", UxNumericLeadTime.Text, portalid, ctx);
        // Refreshing the hidden thresholds lets the next DayRender pass colour cells with the
        // values just saved.
        ThresholdAmber.Value = UxNumericTextBoxAmber.Text;
        ThresholdRed.Value = UxNumericTextBoxRed.Text;
        // Year 1 resets the selection to the no-date marker checked in
        // UxCalendar_SelectionChanged. The editor is then cleared and disabled, the success label
        // is shown, and HideLabel is registered to run on the client at startup.
        UxCalendar.SelectedDate = new DateTime(1, 1, 1);
        UxTextboxSelected.Value = null;
        UxTextboxSelected.Enabled = false;
        UxLabelSelectedTitle.Text = "Select Date";
        UxLabelSavedOk.Visible = true;
        ScriptManager.RegisterStartupScript(Page, Page.GetType(), "myalert", "HideLabel()", true);
    }

    protected void UxButtonCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Admin/Default.aspx");
    }
    #endregion

    protected void UxCheckBoxShowCalendar_CheckedChanged(object sender, EventArgs e)
    {
        // Enables or disables the calendar panel as soon as the box changes, before any save,
        // matching what LoadSettings does from the stored value.
        UxCalendarPanel.Enabled = UxCheckBoxShowCalendar.Checked;
    }
}
