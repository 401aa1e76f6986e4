// Stand-in for Telerik.Web.UI's RadMenuItem (Telerik UI for ASP.NET AJAX is not available here):
// an entry of a menu, here of the grid's filter menu (GridFilterMenu.Items).
namespace Telerik.Web.UI
{
    public class RadMenuItem
    {
        public RadMenuItem()
        {
        }

        public RadMenuItem(string text)
        {
            Text = text;
        }

        public string Text { get; set; }
        public string Value { get; set; }
    }
}
