/*
 * Plain data holder that pairs a string value with an integer index.
 */
using System.Web.UI;
using System.Web.UI.WebControls;


namespace Zalrivex.Skyline.Web.Pages
{
    public class FieldValues
    {
        public string value { get; set; }
        public int index { get; set; }
    }
}
