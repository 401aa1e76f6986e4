/*
 * Declares a user control class on ControlBase that adds no members of its own.
 */
using Zalrivex.Skyline.EntityClasses;
using System.Web.UI;


namespace Zalrivex.Skyline.Web.Controls
{
    public class PreviewComparison : ControlBase
    {
    }
}
