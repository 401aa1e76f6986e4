/*
 * Declares the controls of one search-query condition row: a removal checkbox, an And/Or selector,
 * field and operator lists, and alternative value inputs for text, a checkbox, a date with a
 * calendar popup, and a number. It adds no behaviour beyond ControlBase.
 */
using System.Web.UI.WebControls;
using Zalrivex.Skyline.BusinessLayer;
using Zalrivex.Skyline.DatabaseLayer.Helpers;
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.Translations;
using Telerik.Web.UI;

namespace Zalrivex.Skyline.Web.Controls
{
    /// <summary>
    /// A single condition row of a search query
    /// </summary>
    public class WebControls_QueryFilter : ControlBase
    {
        protected CheckBox RemoveCheckBox;
        protected RadComboBox AndOr;
        protected RadComboBox fields;
        protected RadComboBox operators;
        protected RadTextBox valuesTexbox;
        protected CheckBox valuesCheckBox;
        protected TextBox Date1;
        protected ImageButton Image1;
        protected AjaxControlToolkit.CalendarExtender valuesDatePickerCalendar;
        protected Panel valuesDatePicker;
        protected eWorld.UI.NumericBox valuesNumberBox;
    }
}
