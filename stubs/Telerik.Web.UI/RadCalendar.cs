// Stand-in for Telerik.Web.UI's RadCalendar, RadCalendarDay, RadDatePicker and RadDateTimePicker,
// and for Telerik.Web.UI.Calendar's event arguments (Telerik UI for ASP.NET AJAX is not available
// here). The calendar renders the month of its selected date as a table, raising DayRender for
// each day; a day that is selectable posts back, becomes SelectedDate and raises
// SelectionChanged. A date picker is a RadDateInput text box (no pop-up calendar); a changed date
// raises SelectedDateChanged.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using DayRenderEventArgs = Telerik.Web.UI.Calendar.DayRenderEventArgs;
using SelectedDatesEventArgs = Telerik.Web.UI.Calendar.SelectedDatesEventArgs;
using SelectedDateChangedEventArgs = Telerik.Web.UI.Calendar.SelectedDateChangedEventArgs;

namespace Telerik.Web.UI
{
    public class RadCalendarDay
    {
        public DateTime Date { get; set; }
        public bool IsSelectable { get; set; } = true;
        public bool IsDisabled { get; set; }
    }

    public class RadCalendar : WebControl, IPostBackEventHandler
    {
        public RadCalendar() : base(HtmlTextWriterTag.Table)
        {
        }

        /// <summary>The chosen day; DateTime.MinValue (1/1/1) when none is.</summary>
        public DateTime SelectedDate
        {
            get { return (DateTime?)ViewState["Selected"] ?? DateTime.MinValue; }
            set { ViewState["Selected"] = value; }
        }

        private DateTime FocusedDate
        {
            get { return (DateTime?)ViewState["Focused"] ?? (SelectedDate.Year > 1 ? SelectedDate : DateTime.Today); }
            set { ViewState["Focused"] = value; }
        }

        public bool EnableWeekends { get; set; } = true;

        /// <summary>Days with their own settings (not selectable, disabled), added by the page.</summary>
        public List<RadCalendarDay> SpecialDays { get; } = new List<RadCalendarDay>();

        public event EventHandler<DayRenderEventArgs> DayRender;
        public event EventHandler<SelectedDatesEventArgs> SelectionChanged;

        public void RaisePostBackEvent(string eventArgument)
        {
            var date = DateTime.ParseExact(eventArgument.Substring(2), "yyyy-MM-dd", CultureInfo.InvariantCulture);
            if (eventArgument.StartsWith("m:"))
            {
                FocusedDate = date;
                return;
            }
            SelectedDate = date;
            SelectionChanged?.Invoke(this, new SelectedDatesEventArgs());
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            var month = new DateTime(FocusedDate.Year, FocusedDate.Month, 1);
            var title = new TableRow();
            title.Cells.Add(new TableCell { Text = Link("m:" + month.AddMonths(-1).ToString("yyyy-MM-dd"), "&lt;") });
            title.Cells.Add(new TableCell { ColumnSpan = 5, Text = HttpUtility.HtmlEncode(month.ToString("MMMM yyyy")) });
            title.Cells.Add(new TableCell { Text = Link("m:" + month.AddMonths(1).ToString("yyyy-MM-dd"), "&gt;") });
            title.RenderControl(writer);
            // Weeks here always start on Sunday, whatever the culture; Telerik's calendar takes
            // the first day of the week from its FirstDayOfWeek setting, which by default follows
            // the culture.
            var first = month.AddDays(-(int)month.DayOfWeek);
            for (var week = 0; week < 6; week++)
            {
                var row = new TableRow();
                for (var d = 0; d < 7; d++)
                {
                    var date = first.AddDays(week * 7 + d);
                    var cell = new TableCell();
                    var day = new RadCalendarDay { Date = date };
                    // The stub sets cell.Text after DayRender has run, so any text a handler puts
                    // into the cell is replaced by the day number or its link; Telerik's calendar
                    // keeps the cell as the handler leaves it.
                    DayRender?.Invoke(this, new DayRenderEventArgs(cell, day));
                    var special = SpecialDays.LastOrDefault(s => s.Date.Date == date);
                    var weekend = date.DayOfWeek == DayOfWeek.Saturday || date.DayOfWeek == DayOfWeek.Sunday;
                    var selectable = (special == null || (special.IsSelectable && !special.IsDisabled)) && (EnableWeekends || !weekend) && date.Month == month.Month;
                    var text = date.Day.ToString(CultureInfo.InvariantCulture);
                    cell.Text = selectable ? Link("d:" + date.ToString("yyyy-MM-dd"), text) : text;
                    if (date == SelectedDate.Date)
                        cell.Font.Bold = true;
                    row.Cells.Add(cell);
                }
                row.RenderControl(writer);
            }
        }

        private string Link(string argument, string text)
        {
            return "<a href=\"javascript:" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, argument, true)) + "\">" + text + "</a>";
        }
    }

    /// <summary>A date box: the date is typed into DateInput; Calendar holds the calendar settings.</summary>
    public class RadDatePicker : WebControl, INamingContainer
    {
        private RadDateInput dateInput;

        public RadDatePicker() : base(HtmlTextWriterTag.Span)
        {
        }

        public RadDateInput DateInput
        {
            get
            {
                EnsureChildControls();
                return dateInput;
            }
        }

        /// <summary>
        /// This calendar is never added to the picker's controls or rendered, so its settings and
        /// events have no effect here; Telerik's date picker shows it as a pop-up for choosing the
        /// date.
        /// </summary>
        public RadCalendar Calendar { get; } = new RadCalendar();

        protected override void CreateChildControls()
        {
            dateInput = new RadDateInput { ID = "dateInput" };
            dateInput.TextChanged += (s, e) => OnDateChanged();
            Controls.Add(dateInput);
        }

        public DateTime MinDate { get; set; } = new DateTime(1980, 1, 1);
        public DateTime MaxDate { get; set; } = new DateTime(2099, 12, 31);
        public bool EnableTyping { get; set; } = true;

        /// <summary>Posts the page back as soon as the date changes.</summary>
        public bool AutoPostBack
        {
            get { return DateInput.AutoPostBack; }
            set { DateInput.AutoPostBack = value; }
        }
        public string Skin { get; set; }
        public RenderMode RenderMode { get; set; }

        public CultureInfo Culture
        {
            get { return DateInput.Culture; }
            set { DateInput.Culture = value; }
        }

        /// <summary>The date in the box, or null when it is empty or outside MinDate..MaxDate.</summary>
        public DateTime? SelectedDate
        {
            get
            {
                var date = DateInput.SelectedDate;
                return date == null || date < MinDate || date > MaxDate ? null : date;
            }
            set
            {
                DateInput.SelectedDate = value;
            }
        }

        public object DbSelectedDate
        {
            get { return SelectedDate; }
            set { SelectedDate = value == null || value is DBNull ? (DateTime?)null : Convert.ToDateTime(value); }
        }

        public void Clear()
        {
            SelectedDate = null;
        }

        public event EventHandler<SelectedDateChangedEventArgs> SelectedDateChanged;

        private void OnDateChanged()
        {
            SelectedDateChanged?.Invoke(this, new SelectedDateChangedEventArgs());
        }

        protected override void OnPreRender(EventArgs e)
        {
            DateInput.ReadOnly = DateInput.ReadOnly || !EnableTyping;
            base.OnPreRender(e);
        }
    }

    public class RadDateTimePicker : RadDatePicker
    {
        protected override void CreateChildControls()
        {
            base.CreateChildControls();
            DateInput.DateFormat = "g";
        }
    }
}

namespace Telerik.Web.UI.Calendar
{
    public class DayRenderEventArgs : EventArgs
    {
        internal DayRenderEventArgs(TableCell cell, RadCalendarDay day)
        {
            Cell = cell;
            Day = day;
        }

        public TableCell Cell { get; private set; }
        public RadCalendarDay Day { get; private set; }
    }

    /// <summary>The arguments of SelectionChanged; the handlers read the calendar's SelectedDate.</summary>
    public class SelectedDatesEventArgs : EventArgs
    {
    }

    public class SelectedDateChangedEventArgs : EventArgs
    {
    }
}
