// Stand-in for the AJAX Control Toolkit's CalendarExtender (the toolkit is not available here):
// the client-side calendar popup is not rebuilt; the target text box takes the date as typed.
namespace AjaxControlToolkit
{
    public class CalendarExtender : ExtenderControlBase
    {
    }
}
