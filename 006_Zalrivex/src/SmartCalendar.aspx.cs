/*
 * Edits one portal's Smart Calendar settings. These cover which weekdays are workdays, whether
 * today can be booked, the default daily print capacity, the amber and red thresholds, the
 * customer-facing texts and per-date capacity overrides. The portal selector stores the chosen
 * portal id in a hidden field, and every later handler reads the portal from that field.
 * LoadSettings fills the controls and the two hidden threshold fields from stored config strings.
 * The calendar's DayRender colours each date from those thresholds and any per-date override, and
 * the save handler validates the numbers, writes every setting back and refreshes the hidden
 * thresholds.
 */
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Web.Controls;
using System;
using Telerik.Web.UI;
using Zalrivex.Skyline.Translations;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.EntityFramework;
using System.Globalization;
using App_Code;

public partial class Admin_SmartCalendar : Zalrivex.Skyline.Web.Pages.Admin.AdminBasePage
{
    /// <summary>
    /// Allows both host users and portal administrators to open this page, on top of whatever the
    /// base page sets up in its own OnInit.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
        base.OnInit(e);
        AllowHosts = true;
        this.AllowPortalAdmins = true;
    }

    /// <summary>
    /// Labels the seven workday checkboxes with the abbreviated day names of the user's preferred
    /// language. AbbreviatedDayNames starts at Sunday, so Sunday takes index 0 and Monday index 1.
    /// For example, an English culture gives "Mon" for Monday and "Sun" for Sunday.
    /// </summary>
    private void Translate()
    {
        AdminTitle.Text = "Smart Calendar";

        CultureInfo ci = new CultureInfo(PreferenceHelper.GetUserLanguage()); 
        String[] dayNames = ci.DateTimeFormat.AbbreviatedDayNames; 
        UxCheckBoxMonday.Text = dayNames[1];
        UxCheckBoxTuesday.Text = dayNames[2];
        UxCheckBoxWednesday.Text = dayNames[3];
        UxCheckBoxThursday.Text = dayNames[4];
        UxCheckBoxFriday.Text = dayNames[5];
        UxCheckBoxSaturday.Text = dayNames[6];
        UxCheckBoxSunday.Text = dayNames[0];

    }

    /// <summary>
    /// Reads every Smart Calendar setting for the portal in hidPortalId into the form. For the
    /// on/off settings, any stored value other than the exact string "False" counts as on, so a
    /// setting that was never saved (empty) shows as checked.
    /// </summary>
    private void LoadSettings()
    {
        SkylineEntities Ctx = GetEfContext();
        Guid currentPortal = new Guid(hidPortalId.Value);

        string configItem = ConfigHelper.GetConfigString("SmartCalendar.UseCalendar", currentPortal, Ctx);
        // The same setting drives both the checkbox and whether the calendar panel is usable,
        // keeping them in step on load. UxCheckBoxShowCalendar_CheckedChanged keeps them in step
        // afterwards.
        UxCalendarPanel.Enabled = (configItem != "False");
        UxCheckBoxShowCalendar.Checked = (configItem != "False");

        configItem = ConfigHelper.GetConfigString("SmartCalendar.MondayWorkday", currentPortal, Ctx);
        UxCheckBoxMonday.Checked = (configItem != "False");
        configItem = ConfigHelper.GetConfigString("SmartCalendar.TuesdayWorkday", currentPortal, Ctx);
        UxCheckBoxTuesday.Checked = (configItem != "False");
        configItem = ConfigHelper.GetConfigString("SmartCalendar.WednesdayWorkday", currentPortal, Ctx);
        UxCheckBoxWednesday.Checked = (configItem != "False");
        configItem = ConfigHelper.GetConfigString("SmartCalendar.ThursdayWorkday", currentPortal, Ctx);
        UxCheckBoxThursday.Checked = (configItem != "False");
        configItem = ConfigHelper.GetConfigString("SmartCalendar.FridayWorkday", currentPortal, Ctx);
        UxCheckBoxFriday.Checked = (configItem != "False");
        configItem = ConfigHelper.GetConfigString("SmartCalendar.SaturdayWorkday", currentPortal, Ctx);
        UxCheckBoxSaturday.Checked = (configItem != "False");
        configItem = ConfigHelper.GetConfigString("SmartCalendar.AllowJobsToday", currentPortal, Ctx);
        UxCheckBoxAllowToday.Checked = (configItem != "False");
        configItem = ConfigHelper.GetConfigString("SmartCalendar.SundayWorkday", currentPortal, Ctx);
        UxCheckBoxSunday.Checked = (configItem != "False");

        configItem = ConfigHelper.GetConfigString("SmartCalendar.CheckoutHeading", currentPortal, Ctx);
        // Empty or missing text settings fall back to a built-in default, so the admin sees the
        // wording customers would get rather than a blank box.
        UxTextBoxCheckoutHeading.Text = string.IsNullOrEmpty(configItem) ? Website.CheckOrderDetailsBeforeConfirm : configItem;

        configItem = ConfigHelper.GetConfigString("SmartCalendar.LowCapacityMessage", currentPortal, Ctx);
        UxTextBoxWarning.Text = string.IsNullOrEmpty(configItem) ? "Your order exceeds the print capacity for this date. Please select another date" : configItem;

        configItem = ConfigHelper.GetConfigString("SmartCalendar.UserPrompt", currentPortal, Ctx);
        UxTextboxUserPrompt.Text = string.IsNullOrEmpty(configItem) ? "Select Date Required" : configItem;

        configItem = ConfigHelper.GetConfigString("SmartCalendar.Mandatory", currentPortal, Ctx);
        // Unlike the workday flags, Mandatory is on only when the stored value is exactly "True",
        // so an unsaved setting leaves it off. The prompt box turns red as a visual hint when it
        // is on.
        UxCheckboxRed.Checked = (configItem == "True");
        UxTextboxUserPrompt.ForeColor = ((UxCheckboxRed.Checked) ? System.Drawing.Color.Red : System.Drawing.Color.Black);

        UxTextboxJobsPerDay.Text = ConfigHelper.GetConfigString("SmartCalendar.PrintCapacity", currentPortal, Ctx);

        configItem = ConfigHelper.GetConfigString("SmartCalendar.DateAvailableText", currentPortal, Ctx);
        UxTextboxDateAvailable.Text = string.IsNullOrEmpty(configItem) ? "Date available" : configItem;

        configItem = ConfigHelper.GetConfigString("SmartCalendar.ReducedPrintingCapacityText", currentPortal, Ctx);
        UxTextBoxDateGreen.Text = string.IsNullOrEmpty(configItem) ? "Printing capacity" : configItem;

        configItem = ConfigHelper.GetConfigString("SmartCalendar.LowPrintingCapacityText", currentPortal, Ctx);
        UxTextBoxDateAmber.Text = string.IsNullOrEmpty(configItem) ? "Low printing capacity" : configItem;

        configItem = ConfigHelper.GetConfigString("SmartCalendar.DateNotAvailableText", currentPortal, Ctx);
        UxTextBoxDateRed.Text = string.IsNullOrEmpty(configItem) ? "Date not available" : configItem;

        configItem = ConfigHelper.GetConfigString("SmartCalendar.Closed", currentPortal, Ctx);
        UxTextBoxDateClosed.Text = string.IsNullOrEmpty(configItem) ? "Closed or date in the past" : configItem;


        // The hidden fields ThresholdAmber and ThresholdRed keep the thresholds across postbacks.
        // UxCalendar_DayRender parses them for every day cell.
        ThresholdAmber.Value = ConfigHelper.GetConfigString("SmartCalendar.ThresholdAmber", currentPortal, Ctx);
        UxNumericTextBoxAmber.Text = ThresholdAmber.Value.ToString();
        configItem = ConfigHelper.GetConfigString("SmartCalendar.ThresholdRed", currentPortal, Ctx);
        // An empty red threshold becomes "0", which parses in DayRender. With 0, only an override
        // of 0 or less could reach the red branch, and an override of 0 is already caught by the
        // grey branch.
        if (string.IsNullOrEmpty(configItem))
            configItem = "0";
        ThresholdRed.Value = configItem;
        UxNumericTextBoxRed.Text = ThresholdRed.Value.ToString();
        UxNumericLeadTime.Text = ConfigHelper.GetConfigString("SmartCalendar.LeadDays", currentPortal, Ctx);
    }


    /// <summary>
    /// Styles one calendar cell. It disables past dates, disables today unless AllowJobsToday is
    /// checked, and makes every weekday not ticked as a workday unselectable. When the date has a
    /// capacity override, it adds a label showing that capacity, coloured by threshold.
    /// </summary>
    protected void UxCalendar_DayRender(object sender, Telerik.Web.UI.Calendar.DayRenderEventArgs e)
    {
        Guid currentPortal = new Guid(hidPortalId.Value);

        // Disable if in the past
        DateTime day = e.Day.Date;
        e.Cell.CssClass = "calendar-day"; 
        // Compares against the server's local date. The today rule below then either disables the
        // cell or explicitly restores the normal class.
        if (day < DateTime.Today)
        {
            e.Cell.CssClass = "calendar-day-disabled";
        }

        if (day == DateTime.Today && !UxCheckBoxAllowToday.Checked)
        {
            e.Cell.CssClass = "calendar-day-disabled";
        }

        if (day == DateTime.Today && UxCheckBoxAllowToday.Checked)
        {
            e.Cell.CssClass = "calendar-day";
        }

        // Each non-workday check registers the date as an unselectable special day through
        // DisableDay, which also greys the cell.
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

        // A per-date override is stored under the key prefix plus an ISO-style date, for example
        // "SmartCalendar.SpecialDay2024-03-15". UxCalendar_SelectionChanged and UxButtonSave_Click
        // build the same key.
        string specificDayConfigString = "SmartCalendar.SpecialDay" + day.ToString("yyyy-MM-dd");

        int? amberThreshold = null;
        int? redThreshold = null;
        int? printCapacity = null;
        int? specificPrintCapacity = null;
        int day_value;
        string printCapacityString;
        string specificPrintCapacityString;

        // day_value is reused for each parse. A value that is missing or non-numeric leaves its
        // nullable at null, and the colour branch that needs it is then skipped.
        if (int.TryParse(ThresholdAmber.Value, out day_value))
        {
            amberThreshold = day_value;
        }

        if (int.TryParse(ThresholdRed.Value, out day_value))
        {
            redThreshold = day_value;
        }

        // The default capacity is read from config on every cell render, not from the textbox.
        // Edits to the textbox therefore affect the colours only after they are saved.
        printCapacityString = ConfigHelper.GetConfigString("SmartCalendar.PrintCapacity", currentPortal, GetEfContext());

        if (int.TryParse(printCapacityString, out day_value))
        {
            printCapacity = day_value;
        }

        // Is a Specific Print Capacity Set for that Date
        specificPrintCapacityString = ConfigHelper.GetConfigString(specificDayConfigString, currentPortal, GetEfContext());

        if (int.TryParse(specificPrintCapacityString, out day_value))
        {
            specificPrintCapacity = day_value;
        }

        // Set Cell Color
        if (specificPrintCapacity.HasValue)
        {
            System.Web.UI.WebControls.Label lbl = new System.Web.UI.WebControls.Label();
            lbl.Text = e.Day.Date.Day + "<br/>" + specificPrintCapacityString;
            e.Cell.Controls.Add(lbl);
        
            if (specificPrintCapacity == 0)
            {
                lbl.Attributes.Add("style", "background-color: #d0d0d0");
            }
            else if (redThreshold.HasValue && specificPrintCapacity <= redThreshold)
            {
                lbl.Attributes.Add("style", "background-color: #FF5043");
            }
            else if (amberThreshold.HasValue && specificPrintCapacity <= amberThreshold)
            {
                lbl.Attributes.Add("style", "background-color: #FFC107");
            }
            else if (printCapacity.HasValue && specificPrintCapacity < printCapacity)
            {
                lbl.Attributes.Add("style", "background-color: #90EE90");
            }
        }
    }

    /// <summary>
    /// Marks the cell with the disabled class and returns a special-day entry for the same date
    /// that the calendar will not let the user select.
    /// </summary>
    private Telerik.Web.UI.RadCalendarDay DisableDay(Telerik.Web.UI.Calendar.DayRenderEventArgs e)
    {
        e.Cell.CssClass = "calendar-day-disabled";
        return new Telerik.Web.UI.RadCalendarDay { Date = e.Day.Date, IsSelectable = false };
    }

    /// <summary>
    /// Loads the clicked date's capacity into the editing box. It shows the stored override if
    /// there is one, otherwise the current default capacity.
    /// </summary>
    protected void UxCalendar_SelectionChanged(object sender, Telerik.Web.UI.Calendar.SelectedDatesEventArgs e)
    {
        DateTime selectedDateTime = UxCalendar.SelectedDate;

        // Year 1 means no date is selected. UxButtonSave_Click resets the selection to 1 January
        // of year 1 after saving, so this returns early instead of editing a non-date.
        if (selectedDateTime.Year == 1)
        {
            return;
        }

        UxTextboxSelected.Enabled = true;
        // "D" is the long date pattern of the current culture, for example a full weekday, day,
        // month and year.
        UxLabelSelectedTitle.Text = selectedDateTime.ToString("D");

        SkylineEntities Ctx = GetEfContext();
        Guid currentPortal = new Guid(hidPortalId.Value);

        // Does the Portal have an override for the selected date?
        string specificDay = "SmartCalendar.SpecialDay" + UxCalendar.SelectedDate.ToString("yyyy-MM-dd");
        string specificValue = ConfigHelper.GetConfigString(specificDay, currentPortal, Ctx);
        if (
                (!string.IsNullOrEmpty(specificValue)))
        {
            // show the override
            UxTextboxSelected.Text = specificValue;
        }
        else
        {
            // use the default print capacity
            UxTextboxSelected.Text = UxTextboxJobsPerDay.Text;
            // Grey text on white marks that the box holds the default rather than a stored
            // override.
            UxTextboxSelected.BackColor = System.Drawing.Color.White;
            UxTextboxSelected.ForeColor = System.Drawing.Color.Gray;
        }

        // Hides the confirmation from the last save once the admin starts editing another date.
        UxLabelSavedOk.Visible = false;
    }

    /// <summary>
    /// Switching portals records the new portal's id in hidPortalId, which every other handler
    /// reads. The form is then reloaded for that portal.
    /// </summary>
    protected void PortalSelector_OnSelectionChanged(Object sender, SelectionChangedEventArgs e)
    {
        PortalEntity portal = PortalManager.GetPortal(SelectedPortalId);
        hidPortalId.Value = portal.PortalId.ToString();
        LoadSettings();
    }

    /// <summary>
    /// new Guid throws a FormatException if the selector's value is not a GUID string.
    /// </summary>
    protected Guid SelectedPortalId
    {
        get
        {
            return new Guid(PortalSelector1.Selected.ToString());
        }
    }

    /// <summary>
    /// Validates the numbers and then saves every setting for the current portal. The rules are
    /// that capacity is required, and that amber and red must each be below capacity, with red
    /// below amber. Then it refreshes the hidden thresholds and clears the date selection.
    /// </summary>
    protected void UxButtonSave_Click(object sender, EventArgs e)
    {
        double? printCapacityValue = UxTextboxJobsPerDay.Value;
        double? amberValue = UxNumericTextBoxAmber.Value;
        double? redValue = UxNumericTextBoxRed.Value;

        if (printCapacityValue == null)
        {
            AjaxPanel.Alert("Please enter an value for the Total Printing Capacity"); 
            return;
        }

        // Comparisons with a null nullable are false, so an empty amber skips this check. An empty
        // amber also makes the red-versus-amber check below pass, whatever red holds.
        if (amberValue != null && ( amberValue >= printCapacityValue ))
        {
            AjaxPanel.Alert("The Amber Level for Prints per Day must be less than the Total Printing Capacity");
            return;
        }

        if (redValue != null && (redValue >= printCapacityValue))
        {
            AjaxPanel.Alert("The Red Level for Prints per Day must be less than the Total Printing Capacity");
            return;
        }

        // For example, with capacity 10, amber 6 and red 6, the first two checks pass but this one
        // rejects the save, because red must be strictly lower than amber.
        if (redValue != null && ( redValue >= amberValue))
        {
            AjaxPanel.Alert("The Red Level for Prints per Day must be less than the Amber Level ");
            return;
        }

        SkylineEntities Ctx = GetEfContext();
        Guid currentPortal = new Guid(hidPortalId.Value);

        // Save the settings
        ConfigHelper.SaveConfigString("SmartCalendar.UseCalendar", UxCheckBoxShowCalendar.Checked.ToString(), currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.MondayWorkday", UxCheckBoxMonday.Checked.ToString(), currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.TuesdayWorkday", UxCheckBoxTuesday.Checked.ToString(), currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.WednesdayWorkday", UxCheckBoxWednesday.Checked.ToString(), currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.ThursdayWorkday", UxCheckBoxThursday.Checked.ToString(), currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.FridayWorkday", UxCheckBoxFriday.Checked.ToString(), currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.SaturdayWorkday", UxCheckBoxSaturday.Checked.ToString(), currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.SundayWorkday", UxCheckBoxSunday.Checked.ToString(), currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.AllowJobsToday", UxCheckBoxAllowToday.Checked.ToString(), currentPortal, Ctx);

        ConfigHelper.SaveConfigString("SmartCalendar.CheckoutHeading", UxTextBoxCheckoutHeading.Text, currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.LowCapacityMessage", UxTextBoxWarning.Text, currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.UserPrompt", UxTextboxUserPrompt.Text, currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.Mandatory", UxCheckboxRed.Checked.ToString(), currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.PrintCapacity", UxTextboxJobsPerDay.Text, currentPortal, Ctx);

        ConfigHelper.SaveConfigString("SmartCalendar.ThresholdAmber", UxNumericTextBoxAmber.Text, currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.ThresholdRed", UxNumericTextBoxRed.Text, currentPortal, Ctx);
        
        ConfigHelper.SaveConfigString("SmartCalendar.DateAvailableText", UxTextboxDateAvailable.Text, currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.ReducedPrintingCapacityText", UxTextBoxDateGreen.Text, currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.LowPrintingCapacityText", UxTextBoxDateAmber.Text, currentPortal, Ctx);

        string DateRed = UxTextBoxDateRed.Text;
        // An empty "not available" text is stored as "0". LoadSettings then shows "0", because its
        // default applies only to an empty value.
        if (string.IsNullOrEmpty(DateRed))
        {
            DateRed = "0";
        }
        ConfigHelper.SaveConfigString("SmartCalendar.DateNotAvailableText", DateRed, currentPortal, Ctx);
        ConfigHelper.SaveConfigString("SmartCalendar.Closed", UxTextBoxDateClosed.Text, currentPortal, Ctx);

        // Special Days
        if (UxCalendar.SelectedDate.Year > 1)
        {
            string key = "SmartCalendar.SpecialDay" + UxCalendar.SelectedDate.ToString("yyyy-MM-dd");

            // The strings are compared as text, so "10" and "10.0" count as different and would
            // store an override. An override equal to the default is stored as an empty string,
            // which LoadSettings, SelectionChanged and DayRender all treat as no override.
            if (UxTextboxJobsPerDay.Text != UxTextboxSelected.Text)
            {
                // If the specified capacity is different to the default capacity then save the specified capacity 
                ConfigHelper.SaveConfigString(key, UxTextboxSelected.Text, currentPortal, Ctx);
            }
            else
            {
                // If the specified capacity is the same as the default it is saved as blank.
                ConfigHelper.SaveConfigString(key, string.Empty, currentPortal, Ctx);
            }
        }

        ConfigHelper.SaveConfigString("SmartCalendar.LeadDays", UxNumericLeadTime.Text, currentPortal, Ctx);

        // The hidden thresholds are updated from the just-saved values. Without this, DayRender on
        // later postbacks would keep colouring with the old thresholds.
        ThresholdAmber.Value = UxNumericTextBoxAmber.Text;
        ThresholdRed.Value = UxNumericTextBoxRed.Text;

        // Clears the selection to the year-1 value, which SelectionChanged and the special-day
        // save both treat as nothing selected. It also empties and disables the override box.
        UxCalendar.SelectedDate = new DateTime(1,1,1);
        UxTextboxSelected.Value = null;
        UxTextboxSelected.Enabled = false;
        UxLabelSelectedTitle.Text = "Select Date";

        UxLabelSavedOk.Visible = true;
        // Shows the saved confirmation, then queues HideLabel() to run on the client once this
        // response has loaded.
        System.Web.UI.ScriptManager.RegisterStartupScript(Page, Page.GetType(), "myalert", "HideLabel()", true);
    }

    protected void UxButtonCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("~/Admin/Default.aspx");
    }

    /// <summary>
    /// Keeps the calendar panel usable only while Show Calendar is ticked, matching what
    /// LoadSettings sets up.
    /// </summary>
    protected void UxCheckBoxShowCalendar_CheckedChanged(object sender, EventArgs e)
    {
        UxCalendarPanel.Enabled = UxCheckBoxShowCalendar.Checked;
    }
}
