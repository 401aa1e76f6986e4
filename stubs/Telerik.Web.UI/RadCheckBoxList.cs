// Stand-in for Telerik.Web.UI's RadCheckBoxList and RadSlider (Telerik UI for ASP.NET AJAX is not
// available here). The check box list is a plain CheckBoxList (its items declared as ListItems)
// whose SelectedItems are views over its ticked ListItems (ButtonListItem, see ControlItem); the
// slider is a plain DropDownList of its items, whose SelectedValue is the chosen step.
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    public class RadCheckBoxList : CheckBoxList
    {
        public IList<ButtonListItem> SelectedItems
        {
            get { return Items.Cast<ListItem>().Where(i => i.Selected).Select(i => new ButtonListItem(i)).ToList(); }
        }
    }

    public class RadSlider : DropDownList
    {
    }
}
