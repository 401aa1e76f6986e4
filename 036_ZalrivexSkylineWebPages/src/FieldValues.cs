/*
 * Holds a string value paired with an integer index.
 */
using System.Web;

namespace Zalrivex.Skyline.Web.Pages
{
    public class FieldValues
    {
        public string value { get; set; }
        public int index { get; set; }
    }

}
