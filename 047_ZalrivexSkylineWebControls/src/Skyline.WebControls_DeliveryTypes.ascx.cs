/*
 * Declares a user control class on ControlBase that adds no members of its own.
 */
using Zalrivex.Skyline.EntityClasses;
using Zalrivex.Skyline.BusinessLayer;
using System.Web.UI.WebControls;


namespace Zalrivex.Skyline.Web.Controls
{
    public class DeliveryTypes : ControlBase
    {
    }
}
