// Stand-in for eWorld.UI's NumericBox (the eWorld.UI control library is not available here): a
// plain TextBox holding the number as its Text; the library's client-side key filter is not
// rebuilt.
using System.Web.UI.WebControls;

namespace eWorld.UI
{
    public class NumericBox : TextBox
    {
    }
}
